using TalriTiaAppControls.Controls;
using TalriTiaNmea.BaseTypes;

namespace GsgUi.Editors.Calculator
{
    /// <summary>
    /// GLONASS navigation message sections of Calculator form of RefTime editor UI.
    /// </summary>
    internal class GlonassNavMessageInfoControls : NavMessageInfoControlsBase
    {
        /// <summary>
        /// Only the type and its labels differ from the base; GLONASS gets no word rows.
        /// </summary>
        public GlonassNavMessageInfoControls(FieldTupleControl fieldTupleControl,
                                             GnssMessageParams navMessageParams)
            : base(fieldTupleControl, GnssType.Glonass, navMessageParams) { }
    }
}

/*
 * Sets up coloring of scenario text in a RichTextBox. The constructor registers keyword rules in
 * blue and numbered multipath and interference section headers in brown and green on one
 * highlighter, and Highlight later runs that highlighter over the box.
 */
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Simple;

namespace GsgUi.Editors.ScenarioEditor
{
    /// <summary>
    /// <para>Class for the syntaxhighlighting in the "Expert"-tab of the scenario editor</para>
    /// </summary>
    internal class ScenHighlighter
    {
        /// <summary>
        /// Bound to the RichTextBox given to the constructor and never replaced, so every Highlight
        /// call works on that box with the same rule set.
        /// </summary>
        readonly AcRichTextHighlighter _highlighter;

        /// <summary>
        /// <para>Initializes the highlighting</para>
        /// </summary>
        /// <param name="text">reference to the RichTextBox</param>
        public ScenHighlighter(RichTextBox text)
        {
            // Each entry becomes its own blue rule, so to color a new scenario keyword, add it
            // here.
            var keyWords = new[]
            {
                "AntennaModel", "LeverArm", "PropagationEnvironment", "Environment", "Vehicle", "DeltaLSF",
                "Duration", "ElevationMask", "Ephemeris", "EventData", "GpsToUtcOffset", "GpsSatellites", "GPSL1CA",
                "GPSL1P", "GPSL1C", "GPSL2C", "GPSL2P", "GPSL5", "GPSPY", "GlonassSatellites", "GLOL1", "GLOL2",
                "GalileoSatellites", "GALE1", "GALE5a", "GALE5b", "GALE6", "BeiDouSatellites", "BDSB1", "BDSB2",
                "BDSB1C", "BDSB2a", "BDSB3", "QZSSSatellites", "QZSSL1CA", "QZSSL1SAIF", "QZSSL2C", "QZSSL5",
                "IRNSSSatellites", "IRNSSL5", "SBASL1", "SBASL5", "mode", "Humidity", "IonoModel", "Pressure",
                "SBASSatellites", "Startpos", "BaseStationPos", "RtcmConfig", "StartTime", "Temperature", "TropoModel",
                "TrajectoryParameters", "UserTrajectory", "DefaultGpsSv", "DefaultGlonassSv", "DefaultGalileoSv",
                "DefaultBeiDouSv", "SvBlockII", "SvBlockIIA", "SvBlockIIR", "SvBlockIIR-M", "SvBlockIIF", "SvBlockIIIA",
                "SvGlonassM", "SvGlonassK1", "SvGIOVE", "SvIOV", "Default", "MultipathSignals", "mpChannel",
                "rangeOffset", "rangeChange", "rangeInterval", "dopplerOffset", "dopplerChange", "dopplerInterval",
                "powerOffset", "powerChange", "powerInterval", "RandomMpCP", "GnssPowerOffsetMode", "InterferenceSignals",
                "SignalType", "SatId", "Power", "FreqOffset", "StartOffset", "EndOffset", "SweepTime", "JammerPosition",
            };

            _highlighter = new AcRichTextHighlighter(text);

            foreach (var item in keyWords)
                _highlighter.AddRule(item, Color.Blue, false);

            // Headers get rules for the numbers 1 through 16 only, so a section such as
            // MultiPathSignal 17 stays uncolored.
            for (int i = 1; i <= 16; i++)
            {
                // The doubled backslash in the C# literal puts one backslash before each square
                // bracket, so for i = 3 the pattern text is \[MultiPathSignal 3\].
                _highlighter.AddRule("\\[MultiPathSignal " + i + "\\]", Color.Brown, false);
                _highlighter.AddRule("\\[InterferenceSignal " + i + "\\]", Color.Green, false);
            }
        }

        /// <summary>
        /// <para>Infrastructure function to starts the syntax-highlighting</para>
        /// </summary>
        public void Highlight()
        {
            // Adds no rules itself and only starts a pass with the rules registered in the
            // constructor.
            _highlighter.Highlight();
        }


    }
}

/*
 * Maps the antenna setting between its text form and an enum value plus an optional file name.
 * StringToValue recognizes five fixed model names, ignoring case, and treats any other text as an
 * antenna file name. ValueToString writes back the canonical spelling or the stored file name, so
 * a load-then-save round trip normalizes case. The two methods share state only through Value and
 * FileName.
 */
using TalriTiaAppUtilities.ObnevelLog;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamAntenna : ScenParam
    {
        private const string ModelZerom = "Zero model";
        private const string ModelCardi = "Cardioid";
        private const string ModelHelix = "Helix";
        private const string ModelPatch = "Patch";
        private const string ModelGPS703GGG = "GPS-703-GGG";

        public ScenAntennaModel Value { get; set; }
        /// <summary>
        /// Kept across later model changes, and only read back when Value is Filename.
        /// </summary>
        public string FileName = string.Empty;

        public ScenParamAntenna() : base("AntennaModel")
        {
            Value = ScenAntennaModel.ZeroModel;
        }

        #region Overrided methods

        /// <summary>
        /// Never fails, because unknown text always becomes a file name. For example, "helix" gives
        /// Helix, "roof" gives Filename with FileName "roof.ant", and "roof.ANT" is kept as is.
        /// </summary>
        public override bool StringToValue(string strValue)
        {
            if (strValue.Equals(ModelZerom, System.StringComparison.InvariantCultureIgnoreCase))
                Value = ScenAntennaModel.ZeroModel;
            else if (strValue.Equals(ModelHelix, System.StringComparison.InvariantCultureIgnoreCase))
                Value = ScenAntennaModel.Helix;
            else if (strValue.Equals(ModelPatch, System.StringComparison.InvariantCultureIgnoreCase))
                Value = ScenAntennaModel.Patch;
            else if (strValue.Equals(ModelCardi, System.StringComparison.InvariantCultureIgnoreCase))
                Value = ScenAntennaModel.Cardioid;
            else if (strValue.Equals(ModelGPS703GGG, System.StringComparison.InvariantCultureIgnoreCase))
                Value = ScenAntennaModel.GPS703GGG;
            else
            {
                Value = ScenAntennaModel.Filename;
                FileName = strValue;
                if (!FileName.EndsWith(".ant", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    FileName += ".ant";
                }
            }
            return true;
        }

        public override string ValueToString()
        {
            if (Value.Equals(ScenAntennaModel.ZeroModel))
                return ModelZerom;
            if (Value.Equals(ScenAntennaModel.Helix))
                return ModelHelix;
            if (Value.Equals(ScenAntennaModel.Patch))
                return ModelPatch;
            if (Value.Equals(ScenAntennaModel.Cardioid))
                return ModelCardi;
            if (Value.Equals(ScenAntennaModel.GPS703GGG))
                return ModelGPS703GGG;
            if (Value.Equals(ScenAntennaModel.Filename))
                return FileName;

            // Any other enum value falls back to the zero model name.
            return ModelZerom;
        }

        #endregion
    }
}

/*
 * Holds either "None" or a file name. Parsing never fails: "None" in any case selects None, and
 * any other text becomes a trimmed file name with the extension added. Only the Filename type
 * writes text; otherwise the result is empty.
 */
using System;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamFileOrNone : ScenParam
    {
        public ScenFileNameType ParamType;
        public string FileName = string.Empty;

        private const string typeNone = "None";
        
        private string extension;

        public ScenParamFileOrNone(string paramName, string extension)
            : base(paramName)
        {
            this.extension = extension;
        }

        public override bool StringToValue(string strValue)
        {
            if (strValue.Equals(typeNone, StringComparison.InvariantCultureIgnoreCase))
            {
                // FileName is left as it was.
                ParamType = ScenFileNameType.None;
            }
            else
            {
                ParamType = ScenFileNameType.Filename;
                FileName = strValue.Trim();
                // Case-insensitive check, so "city" becomes "city.kmz" while "CITY.KMZ" is kept as
                // is.
                if (!FileName.EndsWith(extension, StringComparison.InvariantCultureIgnoreCase))
                    FileName += extension;
            }
            return true;
        }

        public override string ValueToString()
        {
            if (!ParamType.Equals(ScenFileNameType.Filename))
                return string.Empty;
            return FileName;
        }
    }
}

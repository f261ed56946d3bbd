/*
 * Holds the RTCM base-station output settings as a version plus a list of message numbers, read
 * from and written as comma-separated text such as "3x,1004,1006". Only numbers listed in TYPES
 * are kept, and IsOn becomes true when at least one is kept. When the setting is off or no types
 * are kept, the text written is empty.
 */
using System.Collections.Generic;
using System.Linq;
using TalriTiaAppUtilities.Converters;
using WelleVia.Translation;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamBaseStationParams : ScenParam
    {
        /// <summary>
        /// Versions accepted when parsing. The first one is the default.
        /// </summary>
        public static readonly List<string> VERSIONS = new List<string>
        {
            "3x"
        };

        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                // Null or empty values are ignored, so the previous version is kept.
                if (!string.IsNullOrEmpty(value))
                    _version = value;
            }
        }

        public List<int> Types
        {
            get
            {
                return _types;
            }
            set
            {
                _types = value;
            }
        }

        public bool IsOn
        {
            get
            {
                return _is_on;
            }
            set
            {
                _is_on = value;
            }
        }

        private string _version = VERSIONS[0];
        private List<int> _types = new List<int>();
        private bool _is_on;
        /// <summary>
        /// Declared before TYPES because static initializers run in textual order. Moved after
        /// TYPES, it would still be null when the legacy labels are built.
        /// </summary>
        private static readonly string msgLegacyMark = ", " + WelleViaTranslation.RtcmLegacyMessageMark();
        /// <summary>
        /// Maps each accepted message number to its display label.
        /// </summary>
        public static readonly Dictionary<int, string> TYPES = new Dictionary<int, string>
        {
            { 1002, "GPS L1" + msgLegacyMark },
            { 1004, "GPS L1+L2" + msgLegacyMark },
            { 1006, "Ref station position" },
            { 1010, "GLONASS L1" + msgLegacyMark },
            { 1012, "GLONASS L1+L2" + msgLegacyMark },
            { 1033, "Receiver and antenna" },
            { 1073, "MSM3 GPS" },
            { 1083, "MSM3 GLONASS" },
            { 1093, "MSM3 Galileo" },
            { 1123, "MSM3 BeiDou" },
            { 1113, "MSM3 QZSS" },
            { 1133, "MSM3 IRNSS" },
            { 1077, "MSM7 GPS" },
            { 1087, "MSM7 GLONASS" },
            { 1097, "MSM7 Galileo" },
            { 1127, "MSM7 BeiDou" },
            { 1117, "MSM7 QZSS" },
            { 1137, "MSM7 IRNSS" }
        };

        public ScenParamBaseStationParams()
            : base("RtcmConfig")
        {
        }


        public override bool StringToValue(string strValue)
        {
            string[] values = strValue.Split(',');
            if (values.Length < 1)
                return false;

            // The first field must be a listed version; for example, "3x,1004,1006" gives version
            // 3x and types 1004 and 1006.
            if (!VERSIONS.Contains(values[0]))
                return false;

            Version = values[0];

            List<int> tl = new List<int>();
            for (int i = 1; i < values.Length; ++ i)
            {
                int num = 0;
                // Any non-integer field fails the whole parse. Version is already assigned by then
                // and stays.
                if (!IntConverter.TryParse(values[i], ref num))
                    return false;
                // Unknown numbers are skipped silently, so "3x,9999" returns true with no types
                // and IsOn false.
                if (TYPES.ContainsKey(num))
                    tl.Add(num);
            }
            Types = tl;
            IsOn = Types.Count > 0;

            return true;
        }

        public override string ValueToString()
        {
            if (!IsOn || Types.Count == 0)
                return string.Empty;
            string ret = Version;
            for (int i = 0; i < Types.Count; ++i )
            {
                ret += "," + Types[i];
            }
            return ret;
        }
    }
}

/*
 * Turns the reply to an identification query into device details: manufacturer, model, serial,
 * option list and firmware version. Initialize clears every field, splits the reply on commas,
 * parses the fourth field with ParseVersion, then checks manufacturer and model, storing the
 * resource and raw reply only after those checks pass. CheckOpt tests a required option against
 * the parsed list. GsgFirmwareVersion orders versions by one packed number, and its CheckVersion
 * helpers compare a device version with a reference and can raise a readable mismatch exception.
 */
using System;
using System.Linq;
using TalriTiaAppUtilities.ObnevelLog;
using WelleVia.Translation;

namespace WelleVia.Remote.Device.Core
{
    /// <summary>
    /// Values stay empty, with version 0.0.0 and no options, until Initialize succeeds; Clear
    /// restores that state.
    /// </summary>
    public class GsgVersion
    {
        private string resource = String.Empty;
        private string idnResult = String.Empty;
        private string manufacturer = String.Empty;
        private string model = String.Empty;
        private string serial = String.Empty;
        private GsgFirmwareVersion firmwareVersion;

        /// <summary>
        /// Option codes from the fifth reply field, upper-cased and split on spaces; empty when the
        /// reply has only four fields, and any fields after the fifth are ignored.
        /// </summary>
        string[] options = new string[]{};

        #region Properties
        /// <summary>
        /// Device resource. It's avaiable only after connection.
        /// </summary>
        public string Resource
        {
            get
            {
                return resource; 
            }
        }

        /// <summary>
        /// Device IDN result. It's avaiable only after connection.
        /// </summary>
        public string IdnResult
        {
            get 
            {
                return idnResult; 
            }
        }

        /// <summary>
        /// Device version. It's avaiable only after connection.
        /// </summary>
        public GsgFirmwareVersion Version
        {
            get 
            {
                return firmwareVersion; 
            }
        }
            
        /// <summary>
        /// Device model name. It's avaiable only after connection.
        /// </summary>
        public string Model
        {
            get 
            {
                return model; 
            }
        }

        /// <summary>
        /// Device serial number. It's avaiable only after connection.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return serial; 
            }
        }

        /// <summary>
        /// Device manufacturer. It's avaiable only after connection.
        /// </summary>
        public string Manufacturer
        {
            get
            {
                return manufacturer; 
            }
        }
        #endregion //Properties

        public GsgVersion()
        {
            Clear();
        }

        /// <summary>
        /// Clear version.
        /// </summary>
        public void Clear()
        {
            resource = String.Empty;
            idnResult = String.Empty;
            manufacturer = String.Empty;
            model = String.Empty;
            serial = String.Empty;
            firmwareVersion = new GsgFirmwareVersion(0, 0, 0);
            options = new string[] { };
        }

        /// <summary>
        /// Initialize device version.
        /// </summary>
        /// <exception cref="System.ArgumentNullException"/>
        /// <exception cref="GsgUnitConfigurationException"/>
        public void Initialize(string resource, string idnResult)
        {
            // Clearing first means an empty or rejected reply never leaves values from an earlier
            // device behind.
            Clear();

            // A null or empty reply is not an error: the object simply stays cleared, with version
            // 0.0.0.
            if (String.IsNullOrEmpty(idnResult)) return;

            // Fields are positional: manufacturer, model, serial, firmware, then options. Example:
            // "M, GSG-X, 123, V2.13.1, A B" parses to M, GSG-X, 123, version 2.13.1 and options A
            // and B, before the checks below run.
            string[] strParams = idnResult.Split(new[] { "," }, StringSplitOptions.None);

            // With fewer than four fields there is no firmware field, so the reply is rejected
            // before any field is read.
            if (strParams.Length < 4)
            {
                throw GsgUnitConfigurationException.CreateUnknownIdnError(idnResult, resource, null);
            }

            // Manufacturer and model are upper-cased so the checks below ignore case; the serial
            // keeps its original case.
            manufacturer = strParams[0].Trim().ToUpperInvariant();
            model = strParams[1].Trim().ToUpperInvariant();
            serial = strParams[2].Trim();
            string versionSrt = strParams[3].Trim();

            if (strParams.Length >= 5)
            {
                options = strParams[4].Trim().ToUpperInvariant().Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            }

            // Version parsing does not throw; a bad string leaves a partial or 0.0.0 version, and
            // the checks below still run.
            ParseVersion(versionSrt);

            var possibleManufacturers = new[] { "OBNEVEL", "GALMEREX", "PENDULUM" };

            // The manufacturer passes when it contains any listed name as a substring, and the
            // model must begin with the listed prefix.
            if (!possibleManufacturers.Any(manufacturer.Contains) || !model.StartsWith("GSG"))
            {
                throw GsgUnitConfigurationException.CreateUnknownIdnError(idnResult, resource, null);
            }

            // Resource and raw reply are stored last, so after a rejected reply they stay empty
            // even though the fields parsed above keep their values.
            this.resource = resource;
            this.idnResult = idnResult;
        }

        /// <summary>
        /// Strings of five characters or fewer are skipped entirely, so 1.2.3 leaves the version at
        /// 0.0.0, while the six-character 2.13.1 is parsed.
        /// </summary>
        private void ParseVersion(string versionStrId)
        {
            // Supported formats:
            //  V2.13.1    // since v2.13 generation
            //  V0.0.11TN  // 0.0.11 with development suffix
            // (Development suffix is lost in formatting version from legacy number)
            //  2.13.1     // generation v2.13 without leading zero

            if (versionStrId.Length > 5)
            {
                // Only an upper-case V is stripped; any other prefix stays in the first part and
                // makes its parse fail.
                if (versionStrId[0] == 'V')
                {
                    versionStrId = versionStrId.Substring(1);
                }

                // Empty pieces are dropped, so doubled dots still yield three parts; any other
                // count leaves the version at 0.0.0 from Clear.
                var versionStrParts = versionStrId.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries);

                if (versionStrParts.Length == 3)
                {
                    int vx = 0; // x.*.*
                    int vy = 0; // *.x.*
                    int vz = 0; // *.*.x
                    string vzSuffix = null;

                    try
                    {
                        vx = int.Parse(versionStrParts[0]);
                        vy = int.Parse(versionStrParts[1]);

                        // Only the leading digits of the third part form the number and the
                        // remainder becomes the suffix: 11TN gives 11 and TN.
                        var ziString = new string(versionStrParts[2].TakeWhile(ch => Char.IsDigit(ch)).ToArray());

                        // If the third part starts with a non-digit, the digit run is empty,
                        // int.Parse throws, and the third number stays 0 with no suffix.
                        vz = int.Parse(ziString);

                        vzSuffix = versionStrParts[2].Substring(ziString.Length);
                    }
                    catch (Exception)
                    {
                        // Parts parsed before the failure keep their values: V2.x.1 becomes 2.0.0
                        // with no suffix, because vy and vz stay 0.
                        Log.Print(string.Format("Error parsing version string: \"{0}\"", versionStrId));
                    }

                    // Assigned even after a parse error, replacing the 0.0.0 that Clear set.
                    firmwareVersion = new GsgFirmwareVersion(vx, vy, vz, vzSuffix);
                }
            }
        }

        /// <summary>
        /// Check device option.
        /// </summary>
        public void CheckOpt(string option, string optionDescription)
        {
            // Both sides are trimmed and upper-cased, so matching ignores case and surrounding
            // spaces; option must not be null.
            string opt = option.Trim().ToUpperInvariant();

            foreach (var availableOption in options)
            {
                if (availableOption.Trim().ToUpperInvariant() == opt)
                {
                    return;
                }
            }

            // Reached when nothing matches, including before any successful Initialize; the error
            // then names an empty resource.
            throw GsgUnitConfigurationException.CreateOptionNotInstalledError(resource, opt, optionDescription, null);
        }
    }

    /// <summary>
    /// Raised by CheckVersionThrowable when a version comparison fails.
    /// </summary>
    public class GsgFirmwareVersionMismatchException : Exception
    {
        public GsgFirmwareVersionMismatchException(string message) : base(message) { }
    }

    /// <summary>
    /// Immutable once built; the suffix is carried along but ignored by ToString, equality, hashing
    /// and ordering.
    /// </summary>
    public class GsgFirmwareVersion
    {
        private readonly int versionMajor;
        private readonly int versionMinor;
        private readonly int versionThird;

        private readonly string versionSuffix;
        
        public int VersionMajor
        {
            get
            {
                return versionMajor;
            }
        }

        public int VersionMinor
        {
            get
            {
                return versionMinor;
            }
        }

        public int VersionThird
        {
            get
            {
                return versionThird;
            }
        }

        public int VersionTotal
        {
            get
            {
                // Packs the three numbers into one integer that every comparison uses: 2.13.1
                // gives 20000 + 1300 + 1 = 21301. Order is kept only while minor and third stay
                // below 100, since 1.0.100 and 1.1.0 both give 10100.
                return VersionMajor * 10000 + VersionMinor * 100 + VersionThird;
            }
        }

        public string VersionSuffix
        {
            get
            {
                return versionSuffix;
            }
        }

        public enum CompareType
        {
            Equal,
            Greater,
            GreaterEqual,
            Less,
            LessEqual
        }

        public GsgFirmwareVersion(int versionMajor, int versionMinor, int versionThird, string versionSuffix = null)
        {
            this.versionMajor = versionMajor;
            this.versionMinor = versionMinor;
            this.versionThird = versionThird;

            this.versionSuffix = versionSuffix;
        }

        public override string ToString()
        {
            return String.Format("{0}.{1}.{2}", VersionMajor, VersionMinor, VersionThird);
        }

        /// <summary>
        /// The reference checks come first because the == operator reads VersionTotal from both
        /// sides and would throw on null; an object that is not a version is simply unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var objAsVersion = obj as GsgFirmwareVersion;

            if (ReferenceEquals(objAsVersion, null))
            {
                return false;
            }

            return this == objAsVersion;
        }

        public override int GetHashCode()
        {
            return VersionTotal.GetHashCode();
        }

        /// <summary>
        /// These operators dereference both operands, so comparing against a null version throws
        /// NullReferenceException.
        /// </summary>
        public static bool operator <(GsgFirmwareVersion first, GsgFirmwareVersion second)
        {
            return first.VersionTotal < second.VersionTotal;
        }

        public static bool operator >(GsgFirmwareVersion first, GsgFirmwareVersion second)
        {
            return first.VersionTotal > second.VersionTotal;
        }

        public static bool operator <=(GsgFirmwareVersion first, GsgFirmwareVersion second)
        {
            return first.VersionTotal <= second.VersionTotal;
        }

        public static bool operator >=(GsgFirmwareVersion first, GsgFirmwareVersion second)
        {
            return first.VersionTotal >= second.VersionTotal;
        }

        /// <summary>
        /// Equality compares packed numbers too, so 2.13.1 and 2.13.1TN are equal, and hashing on
        /// the same number stays consistent with that.
        /// </summary>
        public static bool operator ==(GsgFirmwareVersion first, GsgFirmwareVersion second)
        {
            return first.VersionTotal == second.VersionTotal;
        }

        public static bool operator !=(GsgFirmwareVersion first, GsgFirmwareVersion second)
        {
            return first.VersionTotal != second.VersionTotal;
        }

        /// <summary>
        /// Equal yields an empty prefix, as does any value outside the enum, so the message then
        /// shows the bare reference version.
        /// </summary>
        private static string GetCompareTypeStringPrefix(CompareType cmpType)
        {
            switch (cmpType)
            {
                case CompareType.Equal:
                    break;
                case CompareType.Greater:
                    return ">";
                case CompareType.GreaterEqual:
                    return ">=";
                case CompareType.Less:
                    return "<";
                case CompareType.LessEqual:
                    return "<=";
            }

            return "";
        }

        /// <summary>
        /// A cmpType outside the enum matches no case and returns false.
        /// </summary>
        public static bool CheckVersion(GsgFirmwareVersion realVersion, CompareType cmpType, GsgFirmwareVersion refVersion)
        {
            bool isMatch = false;

            switch (cmpType)
            {
                case CompareType.Equal:
                    isMatch = realVersion == refVersion;
                    break;

                case CompareType.Greater:
                    isMatch = realVersion > refVersion;
                    break;
                     
                case CompareType.GreaterEqual:
                    isMatch = realVersion >= refVersion;
                    break;

                case CompareType.Less:
                    isMatch = realVersion < refVersion;
                    break;

                case CompareType.LessEqual:
                    isMatch = realVersion <= refVersion;
                    break;
            }

            return isMatch;
        }

        /// <summary>
        /// The message is built only on failure: an optional first line ending in a period and
        /// newline, then the translated text filled with the real version and the prefixed
        /// reference version, such as &gt;=2.13.0.
        /// </summary>
        public static void CheckVersionThrowable(GsgFirmwareVersion realVersion, CompareType cmpType, GsgFirmwareVersion refVersion, string firstLineErrorMessage)
        {
            if (CheckVersion(realVersion, cmpType, refVersion) == false)
            {
                string message = "";

                if (firstLineErrorMessage != null)
                {
                    message = message + firstLineErrorMessage + "." + Environment.NewLine;
                }

                message += String.Format(WelleViaTranslation.ErrUncompatibleVersion(), realVersion.ToString(), GetCompareTypeStringPrefix(cmpType) + refVersion);

                throw new GsgFirmwareVersionMismatchException(message);
            }
        }
    }
}

/*
 * Parses the ephemeris source setting as Default, Download or a comma-separated file list. It also
 * accepts lines written under the older "NavigationData " prefix by rewriting them to the current
 * name before the base parser runs. IsMatch and UnSerialize both handle the two prefixes, so lines
 * in either form are recognized and loaded.
 */
using System;
using System.Linq;
using TalriTiaAppUtilities.ObnevelLog;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamNavdata : ScenParam
    {
        private const string TypeDefault = "Default";
        private const string TypeDownload = "Download";
        private const string OldName = "NavigationData ";

        public string Files = string.Empty;
        public ScenNavData ParamType;

        public ScenParamNavdata() : base("Ephemeris"){}

        #region Overrided methods

        public override bool UnSerialize(string parameter)
        {
            if (!parameter.StartsWith(OldName)) return base.UnSerialize(parameter);
            // For example, "NavigationData Default" becomes Name followed by " Default"; the
            // trailing space in OldName is stripped so that only one separator remains.
            parameter = Name + " " + parameter.Substring(OldName.Length);
            return base.UnSerialize(parameter);
        }

        public override bool IsMatch(string parameter)
        {
            if (string.IsNullOrEmpty(parameter)) return false;
            return parameter.StartsWith(Name) || parameter.StartsWith(OldName);
        }

        public override bool StringToValue(string strValue)
        {
            if (strValue.Equals(TypeDefault, System.StringComparison.InvariantCultureIgnoreCase))
                ParamType = ScenNavData.Default;
            else if (strValue.Equals(TypeDownload, System.StringComparison.InvariantCultureIgnoreCase))
                ParamType = ScenNavData.Download;
            else
            {
                ParamType = ScenNavData.Filename;
                Files = strValue;
            }
            return true;
        }

        public override string ValueToString()
        {
            if (ParamType == ScenNavData.Default) return TypeDefault;
            return ParamType == ScenNavData.Download ? TypeDownload : Files;
        }
        #endregion

        /// <summary>
        /// Splits Files on commas and trims each entry, so "a, b" gives ["a", "b"]; an empty Files
        /// gives one empty entry.
        /// </summary>
        public string[] GetFiles()
        {
            return Files.Split(',').Select(fn => fn.Trim()).ToArray();
        }

        /// <summary>
        /// Both checks read only ParamType, so Files may still hold an older list while either is
        /// true.
        /// </summary>
        public bool IsDefault() => ParamType == ScenNavData.Default;

        public bool IsDownload() => ParamType == ScenNavData.Download;
    }
}

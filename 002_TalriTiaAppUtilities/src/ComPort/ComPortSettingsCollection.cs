/*
 * Keeps one ComPortSettings per port name, keyed by the upper-cased name. The whole set is stored
 * as text entries separated by semicolons, each made of the port name, a comma and that port's
 * settings line. Callers only get and pass in copies, so the dictionary changes only through
 * SetPortSettings, a default added by GetPortSettings, or a successful load.
 */
using TalriTiaAppUtilities.ObnevelLog;

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace TalriTiaAppUtilities.ComPort
{
    public class ComPortSettingsCollection
    {
        const char paramsSeparator = ',';
        const char portsSeparator = ';';

        readonly Dictionary<string, ComPortSettings> collection = new Dictionary<string, ComPortSettings>();

        public bool Loaded { get; private set; }

        /// <summary>
        /// An unknown port gets default settings added, and these then appear in SaveToString.
        /// Edits to the returned clone take effect only when it is passed back through
        /// SetPortSettings.
        /// </summary>
        public ComPortSettings GetPortSettings(string portName)
        {
            string uppercaseName = portName.ToUpperInvariant();
            if (!collection.ContainsKey(uppercaseName))
            {
                collection.Add(uppercaseName, new ComPortSettings());
            }
            return collection[uppercaseName].Clone();
        }

        public void SetPortSettings(string portName, ComPortSettings settings)
        {
            string uppercaseName = portName.ToUpperInvariant();
            collection[uppercaseName] = settings.Clone();
        }

        /// <summary>
        /// Example: two ports at the defaults give
        /// COM1,9600,8,None,One,None;COM2,9600,8,None,One,None.
        /// </summary>
        public string SaveToString()
        {
            string result = string.Empty;

            foreach (var key in this.collection.Keys)
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result += portsSeparator;
                }
                result += key;
                result += paramsSeparator;
                result += collection[key].SaveToString();
            }

            return result;
        }

        /// <summary>
        /// Once any load has succeeded, later calls skip parsing and report true.
        /// </summary>
        public bool LoadFromStringOnce(string str)
        {
            if (this.Loaded)
            {
                return true;
            }
            return LoadFromString(str);
        }

        /// <summary>
        /// Fills a separate dictionary and swaps it in only after the loop finishes, so an
        /// exception keeps the previous contents and Loaded. Entries without a comma, with an empty
        /// name or with invalid settings are dropped silently. A repeated port name keeps its last
        /// entry, and the result is still true when nothing valid was found.
        /// </summary>
        public bool LoadFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            var tmpCollection = new Dictionary<string, ComPortSettings>();

            bool result = false;
            try
            {
                string[] lines = str.Split(portsSeparator);
                foreach (string line in lines)
                {
                    string value = line.Trim();
                    if (value.Contains(paramsSeparator))
                    {
                        string portName = value.Substring(0, value.IndexOf(paramsSeparator)).Trim().ToUpperInvariant();
                        if (!string.IsNullOrEmpty(portName))
                        {
                            var local = new ComPortSettings();
                            if (local.LoadFromString(value.Substring(value.IndexOf(paramsSeparator) + 1)))
                            {
                                tmpCollection[portName] = local;
                            }
                        }
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.Error("Unable to load serial port settings");
                Log.Exception(ex);
            }

            if (result)
            {
                this.collection.Clear();
                foreach (var data in tmpCollection)
                {
                    this.collection[data.Key] = data.Value;
                }
                this.Loaded = true;
            }

            return result;
        }
    }
}

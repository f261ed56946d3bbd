/*
 * Converts the ionosphere model setting between text and an On, Off or Files value. Only the exact
 * spellings in the two lists count as on or off, and any other text is kept verbatim in Files.
 * ValueToString writes back the first spelling of the matching list, or Files.
 */
using System.Collections.Generic;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamIonoModel : ScenParam
    {
        private static readonly List<string> ValuesOn = new List<string> {"On", "ON", "on", "1"};
        private static readonly List<string> ValuesOff = new List<string> {"Off", "OFF", "off", "0"};

        public ScenIonoModel Value = ScenIonoModel.On;
        public string Files = string.Empty;

        public ScenParamIonoModel() : base("IonoModel") { }

        #region Overrided methods

        public override bool StringToValue(string strValue)
        {
            // The list lookup is case-sensitive, so "oN" falls through to the file branch.
            if (ValuesOff.Contains(strValue)) 
                Value = ScenIonoModel.Off;
            else if (ValuesOn.Contains(strValue))
                Value = ScenIonoModel.On;
            else
            {
                Value = ScenIonoModel.Files;
                Files = strValue;
            }
            return true;
        }

        public override string ValueToString()
        {
            if (Value == ScenIonoModel.Off)
                return ValuesOff[0];
            if (Value == ScenIonoModel.On)
                return ValuesOn[0];
            return Files;
        }

        #endregion
    }
}

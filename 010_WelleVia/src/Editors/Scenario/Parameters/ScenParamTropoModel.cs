/*
 * Maps the troposphere model setting between text names and enum values, with Off as the fallback
 * in both directions. Parsing compares the whole string, ignoring case but not surrounding
 * whitespace. As a result StringToValue always succeeds, and any unrecognised text, even
 * "Saastamoinen" with a trailing space, selects Off.
 */
using System;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamTropoModel : ScenParam
    {
        private const string ModelSaastamn = @"Saastamoinen";
        private const string ModelGoadGman = @"Goad&Goodman";
        private const string ModelBlackmod = @"Black model";
        private const string ModelStanag = @"STANAG";
        private const string ModelDo229 = @"DO-229";
        private const string ModelOff = @"Off";

        /// <summary>
        /// Public field holding the chosen model; it starts at the enum's default value.
        /// </summary>
        public ScenTropoModel Value;

        public ScenParamTropoModel(): base("TropoModel")
        {
        }

        public override bool StringToValue(string strValue)
        {
            // The input must not be null, because the first comparison calls Equals on it. For
            // example, "stanag" selects Stanag, which ValueToString writes back as "STANAG".
            if (strValue.Equals(ModelSaastamn, StringComparison.InvariantCultureIgnoreCase))
                    Value = ScenTropoModel.Saastamoinen;
            else if (strValue.Equals(ModelBlackmod, StringComparison.InvariantCultureIgnoreCase))
                    Value = ScenTropoModel.BlackModel;
            else if (strValue.Equals(ModelGoadGman, StringComparison.InvariantCultureIgnoreCase))
                    Value = ScenTropoModel.GoadGoodman;
            else if (strValue.Equals(ModelStanag, StringComparison.InvariantCultureIgnoreCase))
                Value = ScenTropoModel.Stanag;
            else if (strValue.Equals(ModelDo229, StringComparison.InvariantCultureIgnoreCase))
                Value = ScenTropoModel.Do229;
            else
            {
                Value = ScenTropoModel.Off;
            }
            return true;
        }
        public override string ValueToString()
        {
            // Any enum value other than the five named models, Off included, is written as "Off".
            if (Value.Equals(ScenTropoModel.Saastamoinen))
                    return ModelSaastamn;
            if (Value.Equals(ScenTropoModel.BlackModel))
                    return ModelBlackmod;
            if (Value.Equals(ScenTropoModel.GoadGoodman))
                    return ModelGoadGman;
            if (Value.Equals(ScenTropoModel.Stanag))
                return ModelStanag;
            if (Value.Equals(ScenTropoModel.Do229))
                return ModelDo229;
            return ModelOff;
        }
    }
}

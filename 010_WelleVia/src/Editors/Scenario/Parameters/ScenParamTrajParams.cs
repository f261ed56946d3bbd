/*
 * Holds circular trajectory settings (diameter, speed and direction) and converts them to and from
 * a three-token line "diameter speed direction". The setters drop values below zero or above their
 * maximum and keep the previous value. Parsing stops at the first token that fails to convert, and
 * the fields set before it keep their new values.
 */
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamTrajParams: ScenParam
    {
        public const double CircDiameterMin = 0;
        public const double CircDiameterMax = 1000000;

        public const double CircSpeedMin = 0;
        public const double CircSpeedMax = 1000;

        private double _cd;
        private double _cs;

        public double CircDiameter
        {
            get { return _cd;}
            set
            {
                if ((value >= 0) && (value <= CircDiameterMax))
                {
                    _cd = value;
                }
            }
        }
        public double CircSpeed
        {
            get { return _cs;}
            set
            {
                if ((value >= 0) && (value <= CircSpeedMax))
                {
                    _cs = value;
                }
            }
        }
        /// <summary>
        /// Public field, so assignments to it skip any range check; it defaults to Clockwise.
        /// </summary>
        public ScenTrajCircDir CircDirection = ScenTrajCircDir.Clockwise;

        public ScenParamTrajParams(): base("TrajectoryParameters")
        {
        }

        public override bool StringToValue(string strValue)
        {
            // Splits on single spaces; any tokens after the third are ignored.
            var values = strValue.Split(' ');
            if (values.Length < 3)
            {
                return false;
            }
            double dbl = 0;
            if (!DblConverter.TryParse(values[0], ref dbl))
            {
                return false;
            }
            CircDiameter = dbl;
            if (!DblConverter.TryParse(values[1], ref dbl))
            {
                return false;
            }
            CircSpeed = dbl;
            int intVal = 0;
            if (!IntConverter.TryParse(values[2], ref intVal))
            {
                return false;
            }
            // Only -1 is cast to the enum as -1; every other integer, such as 0 or 2, is cast as
            // 1.
            CircDirection = (ScenTrajCircDir) ((intVal == -1) ? -1 : 1);
            return true;
        }
        public override string ValueToString()
        {
            string str = DblConverter.ToString(CircDiameter) + @" ";
            str += DblConverter.ToString(CircSpeed) + @" ";
            // Writes "-1" only for AntiClockwise and "1" for every other direction.
            str += CircDirection.Equals(ScenTrajCircDir.AntiClockwise) ? "-1" : "1";
            return str;
        }
    }
}

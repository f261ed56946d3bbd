/*
 * Double parameter with limits and a default passed to ParamNumeric, plus a divide factor. Parsing
 * multiplies the text value by divide. Writing divides the stored value by it and formats with 9
 * decimals.
 */
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Utils.Parameters
{
    public class ParamDouble : ParamNumeric<double>
    {
        /// <summary>
        /// 1 means no scaling.
        /// </summary>
        private int divide = 1;

        public ParamDouble(string name, char separator, double min, double max, double def, int divide)
            : base(name, separator, min, max, def)
        {
            this.divide = divide;
        }
        
        public ParamDouble(string name, char separator, double min, double max, double def)
            : this(name, separator, min, max, def, 1)
        {
        }

        public ParamDouble(string name, char separator, double min, double max)
            : this(name, separator, min, max, min)
        {
        }

        public ParamDouble(double min, double max, double def)
            : this(string.Empty, Space, min, max, def)
        {
        }

        public ParamDouble(double min, double max)
            : this(string.Empty, Space, min, max, min)
        {
        }

        public override string ValueToString()
        {
            // With divide 1000000, a stored value of 2500000 is written as 2.5.
            return DblConverter.ToString(Value / divide, 9, false);
        }

        public override bool StringToValue(string strValue)
        {
            // Checked before TryParse, so text rejected by IsDouble fails here.
            if (!DblConverter.IsDouble(strValue))
                return false;

            double ret = 0;
            if (!DblConverter.TryParse(strValue, ref ret))
                return false;

            Value = ret * divide;
            return true;
        }
    }
}

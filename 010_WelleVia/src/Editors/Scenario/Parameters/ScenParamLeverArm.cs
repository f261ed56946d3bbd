/*
 * Three lever-arm offsets, each limited to -500 to 500, with setters that ignore out-of-range
 * values. Parsing reads the first three space-separated tokens. Writing uses three decimals, and
 * an all-zero arm is written as an empty string.
 */
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamLeverArm : ScenParam
	{
		public static readonly double dMin = -500;
		public static readonly double dMax = 500;

		public const int Precision = 3;

		private double _dX;
		private double _dY;
		private double _dZ;

		public double dX
		{
			get
			{
				return _dX;
			}
			set
			{
				if (value >= dMin && value <= dMax)
					_dX = value;
			}
		}

		public double dY
		{
			get
			{
				return _dY;
			}
			set
			{
				if (value >= dMin && value <= dMax)
					_dY = value;
			}
		}

		public double dZ
		{
			get
			{
				return _dZ;
			}
			set
			{
				if (value >= dMin && value <= dMax)
					_dZ = value;
			}
		}

		public ScenParamLeverArm () : base ("LeverArm") { }

		public override bool StringToValue (string strValue)
		{
			string[] values = strValue.Split (' ');
			// Extra tokens beyond the third are ignored.
			if (values.Length < 3)
				return false;

			double val = 0;

			if (!DblConverter.TryParse (values[0], ref val))
				return false;
			// Each value is assigned as soon as it parses. A failure on a later token leaves the
			// earlier offsets changed.
			dX = val;

			if (!DblConverter.TryParse (values[1], ref val))
				return false;
			dY = val;

			if (!DblConverter.TryParse (values[2], ref val))
				return false;
			dZ = val;

			return true;
		}

		public override string ValueToString ()
		{
			string ret = string.Empty;
			// The zero arm counts as not set and yields no text.
			if (dX == 0 && dY == 0 && dZ == 0)
				return ret;

			ret = ret + DblConverter.ToString (dX, Precision, false) + " ";
			ret = ret + DblConverter.ToString (dY, Precision, false) + " ";
			ret += DblConverter.ToString (dZ, Precision, false);
			return ret;
		}
	}
}

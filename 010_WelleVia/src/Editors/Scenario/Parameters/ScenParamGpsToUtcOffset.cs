/*
 * GPS-to-UTC offset that is Auto, Rinex or a fixed whole number from 0 to 30. Input matching is
 * case-insensitive and trimmed. Output is the keyword or the number.
 */
using System;
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamGpsToUtcOffset : ScenParam
	{
		public const string AutoStr = "Auto";
		public const string RinexStr = "Rinex";

		public enum Type
		{
			Auto,
			Rinex,
			Fixed
		}

		public const int MaxOffset = 30;

		private Type type;
		private int fixedValue;

		public ScenParamGpsToUtcOffset () : base ("GpsToUtcOffset") { }

		public override bool StringToValue (string strValue)
		{
			// Reset first, so a failed parse leaves Auto with 0.
			type = Type.Auto;
			fixedValue = 0;
			strValue = strValue.Trim();
			if (String.Compare(strValue, AutoStr, true) == 0)
			{
				type = Type.Auto;
				return true;
			}
			else
			if (String.Compare(strValue, RinexStr, true) == 0)
			{
				type = Type.Rinex;
				return true;
			}
			else
			{
				int val = 0;
				// "18" gives Fixed 18, while "31" or "-1" return false.
				if (IntConverter.TryParse (strValue, ref val) && val >= 0 && val <= MaxOffset)
				{
					type = Type.Fixed;
					fixedValue = val;
					return true;
				}
			}
			return false;
		}

		public override string ValueToString ()
		{
			if (type == Type.Auto)
				return AutoStr;
			if (type == Type.Rinex)
				return RinexStr;
			return IntConverter.ToString (fixedValue);
		}
	}
}

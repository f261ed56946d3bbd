/*
 * Selects a constellation's default satellite series. Parsing matches a series keyword
 * case-insensitively and stores the series' own spelling, or accepts "Default". Writing returns
 * the keyword of the series with the maximum satellite number, not the stored default.
 */
using System;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamDefaultSatelliteType : ScenParam
	{
		private SatelliteConstellation constellation;

		public SatelliteConstellation Constellation
		{
			get
			{
				return constellation;
			}
			set
			{
				constellation = value;
			}
		}

		public ScenParamDefaultSatelliteType (string keyword, SatelliteConstellation constellation) : base (keyword)
		{
			this.constellation = constellation;
		}


		public override bool StringToValue (string strValue)
		{
		    // Series are checked before "Default", so a series whose keyword is "default" wins.
		    foreach (SatelliteSeries series in constellation.Series)
                if (series.Keyword.Equals(strValue, StringComparison.InvariantCultureIgnoreCase))
                {
                    constellation.DefaultSeriesKeyword = series.Keyword;
                    return true;
                }

		    if (strValue.Equals("Default", StringComparison.InvariantCultureIgnoreCase))
		    {
                constellation.DefaultSeriesKeyword = "Default";
                return true;
		    }

			return false;
		}

		public override string ValueToString()
		{
            return constellation.GetSeriesWithMaxSatelliteNumber().Keyword;
		}
	}
}

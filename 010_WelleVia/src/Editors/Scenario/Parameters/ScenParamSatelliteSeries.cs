/*
 * Fills the series with the given label from a space-separated satellite list. Writing yields
 * nothing when the series is missing or is the constellation's default.
 */
using System;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamSatelliteSeries : ScenParam
	{
		private string label;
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
        
		public ScenParamSatelliteSeries (string label, string keyword, SatelliteConstellation constellation) : base (keyword)
		{
			this.label = label;
            this.constellation = constellation;
		}
        
		public override bool StringToValue (string strValue)
		{
			SatelliteSeries series = constellation.GetSatelliteSeries (this.label);
			// Cleared before any token is checked. Empty input or a rejected satellite leaves the
			// series empty or partly filled.
			series.RemoveAllSatellites ();
			// RemoveEmptyEntries lets repeated spaces pass.
			string[] tmpLabelSat = strValue.Split(
				new[] { ' ' },
				StringSplitOptions.RemoveEmptyEntries
			);

			if (tmpLabelSat.Length == 0)
			   return false;

			foreach (string sat in tmpLabelSat)
				if (!series.AddSatellite (sat)) return false;

			return true;
		}

		public override string ValueToString()
		{
			string ret = "";
			SatelliteSeries series = constellation.GetSatelliteSeries (this.label);
			if (series == null || series.Keyword == constellation.DefaultSeriesKeyword)
				return ret;

			return series.GetSatelliteString();
		}
	}
}

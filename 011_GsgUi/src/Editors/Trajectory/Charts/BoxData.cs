/*
 * Holds the lower and upper whisker and box bounds plus a label for one box-plot entry. The static
 * methods ask PropertyNameRetriever for the name of the property picked by each lambda, so callers
 * can bind chart fields by name without literal strings.
 */
using TalriTiaAppUtilities.Common;

namespace GsgUi.Editors.Trajectory.Charts
{
    public class BoxData
    {
        public double LowerWhisker { get; set; }
        public double UpperWhisker { get; set; }
        public double LowerBox { get; set; }
        public double UpperBox { get; set; }
        public string Label { get; set; }

        /// <summary>
        /// PositionErrorChartLogic joins the four results in this order into the field list it
        /// binds to its box-plot series.
        /// </summary>
        public static string LowerWhiskerFieldName()
        {
            return PropertyNameRetriever<BoxData>.GetPropertyName(obj => obj.LowerWhisker);
        }

        public static string UpperWhiskerFieldName()
        {
            return PropertyNameRetriever<BoxData>.GetPropertyName(obj => obj.UpperWhisker);
        }

        public static string LowerBoxFieldName()
        {
            return PropertyNameRetriever<BoxData>.GetPropertyName(obj => obj.LowerBox);
        }

        public static string UpperBoxFieldName()
        {
            return PropertyNameRetriever<BoxData>.GetPropertyName(obj => obj.UpperBox);
        }
    }
}

// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. One point: an X value and one or more Y values.
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class DataPoint
    {
        internal DataPoint(object xValue, object[] yValues)
        {
            SetValueXY(xValue, yValues);
        }

        /// <summary>
        /// Dates are held as OLE automation dates (days).
        /// </summary>
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        /// <summary>
        /// An empty point is not drawn and breaks the line through its neighbours.
        /// </summary>
        public bool IsEmpty { get; set; }
        /// <summary>
        /// Fill of this point (box plot); empty means the series colour.
        /// </summary>
        public Color Color { get; set; }
        public Color BackSecondaryColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }

        /// <summary>
        /// Sets X and the Y values; a null or DBNull Y makes the point empty.
        /// </summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            XValue = ToDouble(xValue);
            YValues = yValue.Select(ToDouble).ToArray();
            IsEmpty = yValue.Any(y => y == null || y is DBNull);
        }

        private static double ToDouble(object value)
        {
            if (value == null || value is DBNull)
            {
                return 0;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}

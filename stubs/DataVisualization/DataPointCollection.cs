// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. The points of a series: insertion, data binding and look-ups.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series) : base(() => series.Chart?.Changed())
        {
            this.series = series;
        }

        public void InsertXY(int index, object xValue, params object[] yValue)
        {
            Insert(index, new DataPoint(xValue, yValue));
        }

        /// <summary>
        /// Replaces the points with one per item: X from the xField property, Y from the comma-separated
        /// yFields properties. otherFields (extra point properties) is not read: every caller passes "".
        /// </summary>
        public void DataBind(IEnumerable dataSource, string xField, string yFields, string otherFields)
        {
            string[] yNames = SplitNames(yFields);
            Bind(dataSource, (item, i) => new DataPoint(
                string.IsNullOrEmpty(xField) ? i + 1 : Field(item, xField),
                yNames.Select(name => Field(item, name)).ToArray()));
        }

        /// <summary>
        /// Y values only; the points stand at X = 1, 2, ... like the framework's indexed points. Unbound
        /// Y values up to YValuesPerPoint are 0.
        /// </summary>
        public void DataBindY(IEnumerable yValue, string yFields)
        {
            string[] yNames = SplitNames(yFields);
            int count = Math.Max(series.YValuesPerPoint, yNames.Length);
            Bind(yValue, (item, i) => new DataPoint(
                i + 1,
                Enumerable.Range(0, count).Select(k => k < yNames.Length ? Field(item, yNames[k]) : 0.0).ToArray()));
        }

        /// <summary>
        /// Pairs the i-th X value with the i-th value of each Y list.
        /// </summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            List<object>[] ys = yValues.Select(y => y.Cast<object>().ToList()).ToArray();
            Bind(xValue, (x, i) => new DataPoint(x, ys.Select(y => y[i]).ToArray()));
        }

        /// <summary>
        /// valueName is "X", "Y" or "Yn" (n-th Y value, from 1); null when there are no points.
        /// </summary>
        public DataPoint FindMaxByValue(string valueName)
        {
            Func<DataPoint, double> value = Selector(valueName);
            DataPoint found = null;
            foreach (DataPoint point in this)
            {
                if (found == null || value(point) > value(found))
                {
                    found = point;
                }
            }
            return found;
        }

        public DataPoint FindMinByValue(string valueName)
        {
            Func<DataPoint, double> value = Selector(valueName);
            DataPoint found = null;
            foreach (DataPoint point in this)
            {
                if (found == null || value(point) < value(found))
                {
                    found = point;
                }
            }
            return found;
        }

        private void Bind(IEnumerable items, Func<object, int, DataPoint> makePoint)
        {
            // One redraw for the whole batch.
            SuspendUpdates();
            try
            {
                Clear();
                int i = 0;
                foreach (object item in items)
                {
                    Add(makePoint(item, i++));
                }
            }
            finally
            {
                ResumeUpdates();
            }
        }

        private static string[] SplitNames(string names)
        {
            return names.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
        }

        private static object Field(object item, string name)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(name, true);
            if (property == null)
            {
                throw new ArgumentException("Data source item has no property '" + name + "'.");
            }
            return property.GetValue(item);
        }

        private static Func<DataPoint, double> Selector(string valueName)
        {
            if (valueName == "X")
            {
                return p => p.XValue;
            }
            int index = valueName == "Y" ? 0 : int.Parse(valueName.Substring(1)) - 1;
            return p => p.YValues[index];
        }
    }
}

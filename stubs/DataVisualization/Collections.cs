// Stands in for the framework's System.Windows.Forms.DataVisualization chart assembly, which Mono ships
// only as a skeleton that throws. The element collections: each change redraws the chart unless updates
// are suspended.
using System.Collections.ObjectModel;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A list of chart elements that reports every change to its owner.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Action changed;
        private int suspendCount;

        internal ChartElementCollection(Action changed)
        {
            this.changed = changed;
        }

        internal bool IsSuspended { get { return suspendCount > 0; } }

        /// <summary>
        /// Holds back redraws until the matching ResumeUpdates.
        /// </summary>
        public void SuspendUpdates()
        {
            suspendCount++;
        }

        public void ResumeUpdates()
        {
            if (suspendCount > 0)
            {
                suspendCount--;
            }
            if (suspendCount == 0)
            {
                changed();
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }

        /// <summary>
        /// First free name of the form prefix1, prefix2, ...
        /// </summary>
        internal static string UniqueName(string prefix, Func<int, bool> isUsed)
        {
            int n = 1;
            while (isUsed(n))
            {
                n++;
            }
            return prefix + n;
        }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart) : base(chart.Changed)
        {
            this.chart = chart;
        }

        /// <summary>
        /// A series added without a name gets "SeriesN", which the legend shows when it has no LegendText.
        /// </summary>
        protected override void InsertItem(int index, Series item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                item.Name = UniqueName("Series", n => this.Any(s => s.Name == "Series" + n));
            }
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        private readonly Chart chart;

        internal ChartAreaCollection(Chart chart) : base(chart.Changed)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, ChartArea item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                item.Name = UniqueName("ChartArea", n => this.Any(a => a.Name == "ChartArea" + n));
            }
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using WelleVia.Editors.Trajectory.GoogleMaps;
using GsgUi.Editors.Trajectory.GoogleMaps;

namespace GsgUi.Editors.Trajectory.Charts
{
    /// <summary>
    /// Speed and altitude over time of one or more trajectories: each chart has one series per
    /// ChartTrajectoryItem (its title, colour and width), and follows the item's WaypointModel.
    /// Model events are handled on the thread that called SetModel.
    /// </summary>
    public class ChartsPanel : UserControl
    {
        private readonly BasicChart speedChart;
        private readonly BasicChart altitudeChart;
        private readonly List<ItemView> views = new List<ItemView>();

        public ChartsPanel()
        {
            speedChart = new BasicChart { Dock = DockStyle.Fill };
            altitudeChart = new BasicChart { Dock = DockStyle.Fill };
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            layout.Controls.Add(speedChart, 0, 0);
            layout.Controls.Add(altitudeChart, 1, 0);
            Controls.Add(layout);

            speedChart.SetAxisTitles(CommonTranslation.Time(), UnitsUtils.CombineWithUnits(CommonTranslation.Speed(), UnitsOfMeasure.MetersPerSecond));
            altitudeChart.SetAxisTitles(CommonTranslation.Time(), UnitsUtils.CombineWithUnits(CommonTranslation.Altitude(), UnitsOfMeasure.Meters));
        }

        /// <summary>
        /// Replaces the shown trajectories; the series ids follow the order of the items.
        /// </summary>
        public void SetModel(IEnumerable<ChartTrajectoryItem> items)
        {
            foreach (var view in views)
                view.Connector.DisconnectModel(view.Item.Model);
            views.Clear();

            foreach (var item in items)
            {
                var view = new ItemView(this, views.Count, item);
                views.Add(view);
                view.Connector = new WaypointViewConnector(new WaypointGuiView(SynchronizationContext.Current, view));
            }
            Rebuild();
            foreach (var view in views)
                view.Connector.ConnectModel(view.Item.Model);
        }

        /// <summary>
        /// Removes all series and draws every trajectory again.
        /// </summary>
        private void Rebuild()
        {
            speedChart.Clear();
            altitudeChart.Clear();
            foreach (var view in views)
            {
                speedChart.AddSeries(view.Item.Color, view.Item.Width, view.Item.Title);
                altitudeChart.AddSeries(view.Item.Color, view.Item.Width, view.Item.Title);
            }
            foreach (var view in views)
            {
                var model = view.Item.Model;
                for (int i = 0; i < model.Count; i++)
                    Insert(view.Id, i, model);
            }
            UpdateAxes();
        }

        private void Insert(int id, int index, WaypointModel model)
        {
            var point = model.Points[index];
            var time = model.GetPointDateTime(point);
            speedChart.Insert(id, index, point.Speed, time, point.IsReachable);
            altitudeChart.Insert(id, index, point.Altitude, time, point.IsReachable);
        }

        private void Update(int id, int index, WaypointModel model)
        {
            var point = model.Points[index];
            var time = model.GetPointDateTime(point);
            speedChart.Update(id, index, point.Speed, time, point.IsReachable);
            altitudeChart.Update(id, index, point.Altitude, time, point.IsReachable);
        }

        private void UpdateAxes()
        {
            speedChart.UpdateAxesScale();
            altitudeChart.UpdateAxesScale();
        }

        /// <summary>
        /// Follows one model and edits its series point by point.
        /// </summary>
        private class ItemView : IWaypointView
        {
            private readonly ChartsPanel owner;
            public readonly int Id;
            public readonly ChartTrajectoryItem Item;
            public WaypointViewConnector Connector;

            public ItemView(ChartsPanel owner, int id, ChartTrajectoryItem item)
            {
                this.owner = owner;
                Id = id;
                Item = item;
            }

            public void OnWaypointInserted(WaypointModel model, WaypointModel.GroupEventInfo eventInfo)
            {
                // Ascending order, so each index is in place when the next one is inserted.
                foreach (var index in eventInfo.Indexes)
                    owner.Insert(Id, index, model);
                owner.UpdateAxes();
            }

            public void OnWaypointDeleted(WaypointModel model, WaypointModel.GroupEventInfo eventInfo)
            {
                // Descending order, so the indexes still to remove do not shift.
                foreach (var index in eventInfo.Indexes.Reverse())
                {
                    owner.speedChart.Remove(Id, index);
                    owner.altitudeChart.Remove(Id, index);
                }
                owner.UpdateAxes();
            }

            public void OnWaypointMoved(WaypointModel model, WaypointModel.GroupEventInfo eventInfo)
            {
                foreach (var index in eventInfo.Indexes)
                    owner.Update(Id, index, model);
                owner.UpdateAxes();
            }

            public void OnWaypointSelectionChanged(WaypointModel model, WaypointModel.SingleEventInfo eventInfo)
            {
            }

            public void OnFilled(WaypointModel model, EventArgs info)
            {
                owner.Rebuild();
            }

            public void OnCleared(WaypointModel model, EventArgs info)
            {
                owner.Rebuild();
            }

            public void OnRequestElevation(WaypointModel model, EventArgs args)
            {
            }
        }
    }
}

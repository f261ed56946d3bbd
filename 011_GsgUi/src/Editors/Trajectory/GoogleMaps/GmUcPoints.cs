/*
 * Shows the points of a waypoint model as rows of a detail list (number, time, altitude, speed,
 * latitude, longitude) and offers toolbar actions to add, edit, edit a range, delete, duplicate,
 * close the loop and request elevations. The click handlers never add or remove rows themselves:
 * they call Insert, Modify, Delete, Append or Select on the model, and the rows change only in the
 * IWaypointView methods that receive the model's insert, delete, move, selection, fill and clear
 * notifications. Two flags keep selection from bouncing between the list and the model while
 * either side is being updated. Until SetModel gives it a model, every handler returns early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.ListViewEx;
using TalriTiaAppUtilities.Converters;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using TortaNia.BaseTypes;
using TortaNiaControls.Translation;
using WelleVia.Editors.Trajectory.GoogleMaps;
using GsgUi.Translation;
using TalriTiaAppControls.General;


namespace GsgUi.Editors.Trajectory.GoogleMaps
{
    //---------------------------------------------------------------------------------------
    internal partial class GmUcPoints : UserControl, IWaypointView
    {
        /// <summary>
        /// Above this many points, a long-operation message box is shown after elevations have been
        /// requested.
        /// </summary>
        private const int trajectoryPointsNumberConsideredAsHuge = 1000;

        /// <summary>
        /// Null until SetModel is called; every handler checks it before touching the model.
        /// </summary>
        private WaypointModel model;
        /// <summary>
        /// Stays null in design mode, because the constructor returns before creating it.
        /// </summary>
        private readonly WaypointViewConnector connector;
        /// <summary>
        /// True while rows are rewritten in response to model notifications, so list selection
        /// events raised by those changes neither refresh the buttons nor push a selection back to
        /// the model.
        /// </summary>
        private bool bypassExternalSelectionChange;
        /// <summary>
        /// True while OnKeyOrMouseUp forwards the list selection to the model, so
        /// OnWaypointSelectionChanged does not re-apply that same selection to the list.
        /// </summary>
        private bool bypassInternalSelectionChange;

        //-----------------------------------------------------------------------------------
        public GmUcPoints()
        {
            InitializeComponent();

            // In the designer, connector creation, localization and button setup are all skipped.
            if (IdeParams.IsDesignMode())
            {
                return;
            }

            // The synchronization context current at construction time is handed to the view
            // wrapper together with this control.
            connector = new WaypointViewConnector(new WaypointGuiView(System.Threading.SynchronizationContext.Current,this));
            
            Localize();
            // At this point no model is set and the list is empty, so every button starts
            // disabled.
            UpdateButtonStatuses();
        }

        //-----------------------------------------------------------------------------------
        private void Localize()
        {
            // The index column keeps its "#" header; the other headers get translated text plus a
            // unit suffix.
            LvHdrTime.Text = CommonTranslation.Time();
            LvHdrAltitude.Text = UnitsUtils.CombineWithUnits(CommonTranslation.AltitudeShort(), UnitsOfMeasure.Meters);
            LvHdrSpeed.Text = UnitsUtils.CombineWithUnits(CommonTranslation.SpeedShort(), UnitsOfMeasure.MetersPerSecond);
            LvHdrLatitude.Text = UnitsUtils.CombineWithUnits(GisControlsTranslation.Latitude(), UnitsOfMeasure.Degrees);
            LvHdrLongitude.Text = UnitsUtils.CombineWithUnits(GisControlsTranslation.Longitude(), UnitsOfMeasure.Degrees);

            // Buttons display only their image, so each translated text reaches the user through
            // the tooltip.
            buttonDuplicate.ToolTipText = buttonDuplicate.Text = GsgUiTranslation.GmUcPointsButtonDuplicate();
            buttonAdd.ToolTipText = buttonAdd.Text = GsgUiTranslation.GmUcPointsButtonAdd();
            buttonEdit.ToolTipText = buttonEdit.Text = GsgUiTranslation.GmUcPointsButtonEdit();
            buttonMultiEdit.ToolTipText = buttonMultiEdit.Text = GsgUiTranslation.GmUcPointsButtonMultiEdit();
            buttonDelete.ToolTipText = buttonDelete.Text = GsgUiTranslation.GmUcPointsButtonDelete();
            buttonUpdateElevation.ToolTipText = buttonUpdateElevation.Text = GsgUiTranslation.GmUcPointsUpdateElevations();
            buttonEnclose.ToolTipText = buttonEnclose.Text = GsgUiTranslation.GmUcPointsEncloseTrajectory();
        }

        //-----------------------------------------------------------------------------------
        public void SetModel(WaypointModel newTrajectoryModel)
        {
            // The old model is disconnected before it is replaced, and passing null simply
            // detaches. SetModel does not touch the list itself.
            if (model != null)
            {
                connector.DisconnectModel(model);
            }

            model = newTrajectoryModel;

            if (model != null)
            {
                connector.ConnectModel(model);
            }
        }

        //-----------------------------------------------------------------------------------
        private void UpdateItemsIndexes(int start)
        {
            // Rewrites the 1-based number column from start to the end; e.g. after an insert at
            // index 2 into five rows, rows 2 to 5 show 3 to 6.
            for(var a=start; a<listView.Items.Count; a++)
            {
                listView.Items[a].SubItems[0].Text = (a + 1).ToString();
            }
        }

        //-----------------------------------------------------------------------------------
        private ListViewItem CreateListViewItem(int pointIndex)
        {
            // One slot per column; only the number is set here, and SetItemValues fills slots 1 to
            // 5, so the list needs at least six columns.
            string[] subItems = new String[listView.Columns.Count];
            subItems[0] = (pointIndex + 1).ToString();

            ListViewItem new_item = new ListViewItem(subItems);
            return new_item;
        }

        //-----------------------------------------------------------------------------------
        private void SetItemValues(ListViewItem item, Waypoint point)
        {
            // Unreachable points show an infinity sign instead of a time; altitude and speed use
            // one decimal, coordinates six.
            var isMax = !point.IsReachable;
            item.SubItems[1].Text = isMax ? "∞" : TimeUtils.ToString(point.Time, 1);
            item.SubItems[2].Text = DblConverter.ToStringIndicatingTooSmall(point.Altitude, 1);
            item.SubItems[3].Text = DblConverter.ToStringIndicatingTooSmall(point.Speed, 1);
            item.SubItems[4].Text = DblConverter.ToString(point.Latitude, 6);
            item.SubItems[5].Text = DblConverter.ToString(point.Longitude, 6);
        }

        //-----------------------------------------------------------------------------------
        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Column widths are recalculated through ListViewSizer on every size change of the
            // control.
            ListViewSizer.ResizeColumns(listView, new[] { 40,100,40,40,-1,-1, 20 });
        }

        //-----------------------------------------------------------------------------------
        private void OnClickDuplicate(object sender, EventArgs e)
        {
            int index;
            // Requires exactly one selected row; index receives that row's 0-based position.
            var point = GetSingleSelectedPoint(out index);

            if (point == null)
            {
                return;
            }

            var frm = new FormDuplicatePoint();
            frm.ExitSpeed = point.Speed;

            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }


            // The copy is inserted at the selected position, which pushes the original point to
            // index + 1.
            model.Insert(index, 
                afterBasePoint: false,
                coord: new GisGeoPointConst(point.Latitude, point.Longitude, point.Altitude), 
                velocity: point.Speed,
                time: null);

            // A nonzero pause puts 0 into the first of the pair, in the same argument slot that
            // receives the exit speed below.
            if (frm.Duration.TotalSeconds!= 0)
            {
                model.Modify(index, 0);
            }
            // The original, now at index + 1, gets the exit speed and a time advanced from its own
            // by the dialog duration; e.g. a point at 30 s with a 5 s duration is moved forward
            // from 30 by 5 s.
            model.Modify(index + 1, frm.ExitSpeed, TimeUtils.AdvanceTimeSpan(point.Time, frm.Duration.TotalSeconds));
        }

        //-----------------------------------------------------------------------------------
        private void OnClickAdd(object sender, EventArgs e)
        {
            if(model == null)
            {
                return;
            }

            // The editor gets one past the last row as both its position and its maximum position,
            // so by default the new point is appended.
            var endIndex = listView.Items.Count;

            var frm = new FormGmWaypointEditor(endIndex + 1, endIndex + 1, true);
            frm.PerformLayout();

            // Altitude and speed are prefilled from the last point; with an empty model only the
            // speed is preset to 10.
            if (model.Count != 0 && model.Last != null)
            {
                frm.Point.GeoCoord = frm.Point.GeoCoord.ChangedAltitude(model.Last.GeoCoord.Altitude);
                frm.Point.Velocity = model.Last.Velocity;
            }
            else
            {
                frm.Point.Velocity = 10;
            }

            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }


            // The form's 1-based position becomes a 0-based model index, and the new point is then
            // selected in the model.
            model.Insert(frm.Index - 1, 
                afterBasePoint: false,
                coord: new GisGeoPointConst(frm.Point.GeoCoord.Latitude, frm.Point.GeoCoord.Longitude, frm.Point.GeoCoord.Altitude), 
                velocity: frm.Point.Velocity,
                time: null);
            model.Select(frm.Index - 1);
        }

        //-----------------------------------------------------------------------------------
        private void OnClickEdit(object sender, EventArgs e)
        {
            int index;
            var point = GetSingleSelectedPoint(out index);

            if (point == null)
            {
                return;
            }


            var endIndex = listView.Items.Count;

            // Passes the row's 1-based position, the row count as upper bound and the current
            // coordinate and speed; false marks an edit rather than an insert.
            var frm = new FormGmWaypointEditor(index + 1, endIndex, false, point.GeoCoord, point.Speed);

            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }


            // Writes to whatever position the form returns, converted back to 0-based; Select then
            // returns keyboard focus to the list.
            model.Modify(frm.Index - 1, frm.Point.GeoCoord, frm.Point.Velocity);
            listView.Select();
        }


        //-----------------------------------------------------------------------------------
        private void OnClickMultiEdit(object sender, EventArgs e)
        {
            if(model == null)
            {
                return;
            }
            var length = listView.Items.Count;

            if (length == 0)
            {
                return;
            }

            // Defaults to the whole list. With two or more selected rows, the range runs from the
            // first to the last selected index, ordered ascending and including any unselected
            // rows between them; a single selection keeps the whole list.
            var selectedIndexesRange = new {Start = 0, End = listView.Items.Count - 1};

            if (listView.SelectedIndices.Count > 1)
            {
                var firstValue = listView.SelectedIndices[0];
                var lastValue = listView.SelectedIndices[listView.SelectedIndices.Count - 1];
                selectedIndexesRange = firstValue <= lastValue
                    ? new {Start = firstValue, End = lastValue}
                    : new {Start = lastValue, End = firstValue};
            }

            double speed = 10; // some default value
            double height = 0;// some default

            //aquire predefined data
            if(listView.SelectedIndices.Count > 0)
            {
                // The dialog is prefilled with the speed and altitude of the first selected point,
                // or with 10 and 0 when nothing is selected.
                var currentIndex = listView.SelectedIndices[0];
                var currentWayPoint = model.FindPointByIndex(currentIndex);
                if (currentWayPoint != null)
                {
                    speed = currentWayPoint.Speed;
                    height = currentWayPoint.Altitude;
                }
            }            
            
            var frm = new FormGmWaypointsMultiEditor(selectedIndexesRange.Start + 1, selectedIndexesRange.End + 1, length, speed, height);

            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var indexes = new HashSet<int>();
            // Turns the 1-based inclusive range from the dialog back into 0-based indexes; e.g. 3
            // to 7 gives {2, 3, 4, 5, 6}.
            for (var a = frm.FirstPointIndex - 1; a < frm.LastPointIndex; a++)
            {
                indexes.Add(a);
            }

            // Fields left unchecked stay null, and that value is handed to Modify for them.
            double? setSpeed = null;
            if (frm.SpeedChecked)
            {
                setSpeed = frm.Speed;
            }

            double? setAltitude = null;
            if (frm.AltitudeChecked)
            {
                setAltitude = frm.Altitude;
            }

            model.Modify(indexes, setSpeed, setAltitude);
            listView.Select();
        }

        //-----------------------------------------------------------------------------------
        private void OnClickDelete(object sender, EventArgs e)
        {
            if (model == null)
            {
                return;
            }

            // All selected rows are passed to the model in one call; their list rows disappear in
            // OnWaypointDeleted.
            var indexes = new HashSet<int>();

            foreach (ListViewItem item in listView.SelectedItems)
            {
                indexes.Add(item.Index);
            }

            if (indexes.Count == 0)
            {
                return;
            }

            model.Delete(indexes);
        }

        //-----------------------------------------------------------------------------------
        private void OnClickUpdateElevation(object sender, EventArgs e)
        {
            if (model != null)
            {
                // The request is issued first, so the message box for large trajectories appears
                // only after this call has returned.
                model.RequestElevationForExistingPoints();

                if (model.Points.Count() > trajectoryPointsNumberConsideredAsHuge)
                {
                    MessageBox.Show(CommonTranslation.LongOperation());
                }

            }
        }

        //-----------------------------------------------------------------------------------
        private void OnClickEnclose(object sender, EventArgs e)
        {
            if (model == null)
            {
                return;
            }

            // Needs at least two points. A copy of the first point's coordinate and velocity is
            // appended with no time and then selected as the new last point.
            if (model.Count < 2) { return; }
            model.Append(model.Points[0].GeoCoord, model.Points[0].Velocity, null);
            model.Select(model.Count - 1);
        }


        //-----------------------------------------------------------------------------------
        public void OnRequestElevation(WaypointModel model, EventArgs args)
        {
            //do not react by default
        }


        //-----------------------------------------------------------------------------------
        private void OnLvKeyDown(object sender, KeyEventArgs e)
        {
            if(model == null)
            {
                return;
            }

            // ReSharper disable once SwitchStatementMissingSomeCases
            switch (e.KeyCode)
            {
                // The Delete key runs the same path as the delete button; that handler ignores its
                // sender and arguments.
                case Keys.Delete:
                    OnClickDelete(null, null);
                    break;
            }
        }


        //-----------------------------------------------------------------------------------
        private void OnLvSelectedItemChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // ReSharper disable once RedundantJumpStatement
            if (model == null)
            {
                return;
            }

            // OnWaypointDeleted, OnFilled and OnCleared refresh the buttons themselves once their
            // row changes are done.
            if (bypassExternalSelectionChange)
            {
                return;
            }

            UpdateButtonStatuses();
        }

        //-----------------------------------------------------------------------------------
        private void UpdateButtonStatuses()
        {
            // Edit and duplicate need exactly one row, delete and range edit at least one;
            // elevation needs any point, and closing the loop needs two, matching the check in
            // OnClickEnclose.
            buttonEdit.Enabled = (listView.SelectedItems.Count == 1);
            buttonDelete.Enabled = listView.SelectedItems.Count > 0;
            buttonMultiEdit.Enabled = listView.SelectedItems.Count > 0;
            buttonDuplicate.Enabled = listView.SelectedItems.Count == 1;
            buttonUpdateElevation.Enabled = model != null && model.Count > 0;
            buttonEnclose.Enabled = model != null && model.Count > 1;
        }



        //-----------------------------------------------------------------------------------
        private void OnKeyOrMouseUp(object sender, EventArgs e)
        {
            if(bypassExternalSelectionChange)
            {
                return;
            }

            if(model == null)
            {
                return;
            }

            // The focused row is sent to the model only while it is also selected; otherwise -1 is
            // sent to the model's Select.
            bypassInternalSelectionChange = true;

            // ReSharper disable once ConditionIsAlwaysTrueOrFalse
            if(listView.FocusedItem != null && listView.SelectedItems.Contains(listView.FocusedItem))
            {
                model.Select(listView.FocusedItem.Index);
            }
            else
            {
                model.Select(-1);
            }

            bypassInternalSelectionChange = false;
        }

        //-----------------------------------------------------------------------------------
        void IWaypointView.OnWaypointInserted(WaypointModel model, WaypointModel.GroupEventInfo eventInfo)
        {
            // Each row is created and filled from the model point at its index and inserted at the
            // same position, then every row from the lowest inserted index onward is renumbered.
            bypassExternalSelectionChange = true;
            listView.BeginUpdate();
            foreach (var index in eventInfo.Indexes)
            {
                var point = model.FindPointByIndex(index);
                var item = CreateListViewItem(index);
                SetItemValues(item, point);
                listView.Items.Insert(index, item);
            }
            UpdateItemsIndexes(eventInfo.Indexes.Min);
            listView.EndUpdate();
            bypassExternalSelectionChange = false;
        }

        //-----------------------------------------------------------------------------------
        void IWaypointView.OnWaypointDeleted(WaypointModel model, WaypointModel.GroupEventInfo eventInfo)
        {
            // The flag is raised only when more than one point is removed.
            bypassExternalSelectionChange = eventInfo.Indexes.Count > 1;
            // The scroll position is saved before removal and restored afterwards so the visible
            // rows stay in place.
            var topItemPosition = ListViewItems.GetTopItemPosition(listView);
            listView.BeginUpdate();
            ListViewItems.RemoveListViewItems(listView, eventInfo.Indexes);
            UpdateItemsIndexes(eventInfo.Indexes.Min());
            listView.EndUpdate();
            ListViewItems.RestoreTopItemPosition(listView, topItemPosition);
            // For a contiguous block this is the index of the row that followed it; e.g. deleting
            // {2, 3, 4} gives 4 + 1 - 3 = 2. Focus moves there only if EnsureListItemIndexCorrect
            // returns true for it.
            var newFocusedItemIndex = eventInfo.Indexes.Max + 1 - eventInfo.Indexes.Count;
            if (ListViewItems.EnsureListItemIndexCorrect(listView, ref newFocusedItemIndex))
            {
                listView.FocusedItem = listView.Items[newFocusedItemIndex];
            }

            bypassExternalSelectionChange = false;
            UpdateButtonStatuses();
        }

        //-----------------------------------------------------------------------------------
        void IWaypointView.OnWaypointMoved(WaypointModel model, WaypointModel.GroupEventInfo eventInfo)
        {
            // Moved points keep their rows; only the displayed values of each reported index are
            // rewritten, so the row count is unchanged.
            bypassExternalSelectionChange = true;
            listView.BeginUpdate();
            foreach (var index in eventInfo.Indexes)
            {
                var point = model.Points[index];
                SetItemValues(listView.Items[index], point);
            }
            listView.EndUpdate();
            bypassExternalSelectionChange = false;
        }

        //-----------------------------------------------------------------------------------
        void IWaypointView.OnWaypointSelectionChanged(WaypointModel model, WaypointModel.SingleEventInfo eventInfo)
        {
            if(bypassInternalSelectionChange)
            {
                return;
            }

            // The reported row is selected when it is the model's selected index and deselected
            // otherwise, with the same flag passed for both arguments.
            var index = eventInfo.Index;
            var isSelected = model.SelectedIndex == index;
            ListViewItems.SelectItem(listView, eventInfo.Index, isSelected, isSelected);
        }

        //-----------------------------------------------------------------------------------
        void IWaypointView.OnFilled(WaypointModel sender, EventArgs info)
        {
            // The pending repaint is forced before batching; rows are then built in the order of
            // the model's points, numbered from 1, and added in one call.
            bypassExternalSelectionChange = true;
            listView.Invalidate();
            listView.Update();
            listView.BeginUpdate();
            var itemsArray = new ListViewItem[model.Count];
            var listIndex = 0;

            foreach (var point in model.Points)
            {
                var item = CreateListViewItem(listIndex);
                SetItemValues(item, point);
                itemsArray[listIndex] = item;
                listIndex++;
            }
            listView.Items.AddRange(itemsArray);
            listView.EndUpdate();
            bypassExternalSelectionChange = false;
            UpdateButtonStatuses();
        }

        //-----------------------------------------------------------------------------------
        void IWaypointView.OnCleared(WaypointModel model, EventArgs eventInfo)
        {
            // Rows are removed with the flag raised, then the buttons are refreshed for the empty
            // list.
            bypassExternalSelectionChange = true;
            listView.Items.Clear();
            bypassExternalSelectionChange = false;
            UpdateButtonStatuses();
        }

        //-----------------------------------------------------------------------------------
        private Waypoint GetSingleSelectedPoint(out int index)
        {
            // Returns null with index -1 when there is no model or the selection count is not one;
            // otherwise the model lookup can still return null, and callers check for it.
            index = -1;
            if (model == null)
            {
                return null;
            }

            if (listView.SelectedItems.Count != 1)
            {
                return null;
            }

            index = listView.SelectedIndices[0];
            return model.FindPointByIndex(index);
        }

        //-----------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container, then lets the base class dispose the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Runs a trajectory editor window around one waypoint model, which the map, the points list and
 * the chart all share, with an undo/redo manager recording each edit. A file is read by an NMEA
 * loading task into the model. It is saved by a writer picked from the file path, or handed as a
 * waypoint source to the converter dialog for export. Model change events mark the editor modified
 * and refresh which Save and Export commands are enabled. Jammers come from a scenario editor's
 * JammersChanged event, subscribed in setScenarioEditor and removed on close. Panel and toggle
 * states are read from AppSettings in the constructor and written back in SettingsSave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using TalriTiaAppControls.Controls;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.UndoRedo;
using TortaNia.BaseTypes;
using TortaNia.Formats.Base;
using WelleVia.Editors.Trajectory.Core;
using WelleVia.Editors.Trajectory.Exporter;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Utils.Settings;
using GsgUi.Editors.ScenarioEditor;
using GsgUi.Editors.Trajectory.Charts;
using GsgUi.Common;
using GsgUi.Translation;
using GsgUi.Utils;

namespace GsgUi.Editors.Trajectory.GoogleMaps
{
	/// <summary>
	/// Трэк-редактор
	/// </summary>
	public class FormGMapsTrajectoryEditor : FormEditorBase
	{
		/// <summary>
		/// The single waypoint model given to pointsControl, googleMap and the chart; edits reach
		/// all three views through it, and its ModelChanged event drives the modified flag.
		/// </summary>
		private readonly WaypointModel model = new WaypointModel();
		/// <summary>
		/// The model registers its insert, modify and delete actions here; the Undo and Redo menu
		/// items call it directly.
		/// </summary>
		private readonly UndoRedoManager undoRedoManager = new UndoRedoManager();
		/// <summary>
		/// Assigned only in the constructor after the design-mode check, so it stays null when the
		/// form is built by the designer.
		/// </summary>
		private readonly UndoRedoMenuItemsUpdater undoRedoMenuUpdater;

		/// <summary>
		/// Holds the jammers drawn on the map; it is filled only through updateJammers.
		/// </summary>
		private readonly JammerModel jammerModel = new JammerModel();

		// keep reference for event removal
		private FormScenarioEditor scenario_editor;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public FormGMapsTrajectoryEditor()
			: base("Trajectory")
		{
			// Must run first, since every later line uses controls this creates.
			InitializeComponent();

			// In design mode it returns before settings, models and event handlers are touched,
			// leaving undoRedoMenuUpdater null.
			if (IdeParams.IsDesignMode())
				return;

			// Setting Checked in code does not raise the toggles' Click handlers, so SettingsLoad
			// also pushes each flag to the map itself.
			SettingsLoad();
			Localize();

			// Pairs with OnLongRequest: the model's LongRequest disables the whole form, and the
			// map's RequestIsDone enables it again.
			googleMap.RequestIsDone += OnRequestIsDone;

			undoRedoMenuUpdater = new UndoRedoMenuItemsUpdater(undoRedoManager);
			undoRedoMenuUpdater.SetUndoMenuItem(menuItemUndo, CommonTranslation.Undo());
			undoRedoMenuUpdater.SetRedoMenuItem(menuItemRedo, CommonTranslation.Redo());

			// Translated names for the three kinds of undoable point actions, handed to the model
			// along with the manager.
			WaypointModel.StandardActionsDict actions = new WaypointModel.StandardActionsDict
			{
				InsertPoint = GsgUiTranslation.TrajFormUndoRedoActionInsert(),
				ModifyPoint = GsgUiTranslation.TrajFormUndoRedoActionModify(),
				DeletePoint = GsgUiTranslation.TrajFormUndoRedoActionDelete()
			};
			model.SetUndoRedoManager(undoRedoManager, actions);

			pointsControl.SetModel(model);
			googleMap.SetModel(model);
			// SetModel is called twice with different model types, once for the waypoints and once
			// for the jammers.
			googleMap.SetModel(jammerModel);

			model.LongRequest += OnLongRequest;
			model.ModelChanged += OnModelChanged;
			jammerModel.ModelChanged += OnJammerModelChanged;

			// feed chart
			charts.SetModel(new[] {
				new ChartTrajectoryItem(model, GsgUiTranslation.Trajectory(), Color.Blue, 1)
			});

			// The model is still empty here, so Export and Save As start disabled, and Save
			// follows IsModified.
			UpdateControlEnableStatus();
		}

		private void Localize()
		{
			SetEditorName(GsgUiTranslation.TitleEdTrajectory());

			menuItemFile.Text = CommonTranslation.File();
			menuItemSaveAs.Text = CommonTranslation.MenuItemSaveAs();
			menuItemSave.Text = toolItemSave.Text = CommonTranslation.MenuItemSave();
			menuItemExport.Text = toolItemExport.Text = CommonTranslation.MenuItemExport();

			menuItemEdit.Text = GsgUiTranslation.TrajFormMenuEdit();
			menuItemUndo.Text = CommonTranslation.Undo();
			menuItemRedo.Text = CommonTranslation.Redo();

			toolItemToggleParams.Text = GsgUiTranslation.ParametersPanel();
			toolItemToggleTrajectory.Text = GsgUiTranslation.ChartsPanel();
			toolItemToggleDragOnlyMap.Text = GsgUiTranslation.TrajTipMapDragonly();
			toolItemToggleSearch.Text = GsgUiTranslation.TrajTipSearchPanel();
			toolItemToggleRoute.Text = GsgUiTranslation.TrajTipRoutePanel();
			toolItemToggleCoords.Text = GsgUiTranslation.TrajTipCursorCoords();

			tabPagePoints.Text = GsgUiTranslation.TrajWaypoints();
		}

		/// <summary>
		/// Переопределяет базовый класс для открытия правильного панели.
		/// </summary>
		public override void ShowJammersPanel()
		{
			googleMap.showJammersPanel();
		}

		/// <summary>
		/// Keeps the editor so FormGMapsTrajectoryEditor_FormClosed can remove the JammersChanged
		/// handler.
		/// </summary>
		public void setScenarioEditor(FormScenarioEditor editor)
		{
			scenario_editor = editor;
			editor.JammersChanged += updateJammers;
		}

		/// <summary>
		/// Handler for JammersChanged; the whole list is passed to jammerModel.Setup.
		/// </summary>
		public void updateJammers(List<GisJammer> jammers)
		{
			jammerModel.Setup(jammers);
		}

		/// <summary>
		/// Returns the hidden strip that holds only the Save button, with MergeAction Replace, so
		/// the host can merge it into its own toolbar.
		/// </summary>
		public override ToolStrip GetToolStrip()
		{
			return toolStripMerged;
		}

		#region Settings

		protected void SettingsLoad()
		{
			// A true HidePanel setting collapses the points tab beside the map and leaves its
			// toggle unchecked.
			splitContainer1.Panel2Collapsed = AppSettings.Trajectory.HidePanel.Value;
			toolItemToggleParams.Checked = !splitContainer1.Panel2Collapsed;

			splitContainer.Panel2Collapsed = AppSettings.Trajectory.HideCharts.Value;
			toolItemToggleTrajectory.Checked = !splitContainer.Panel2Collapsed;

			toolItemToggleDragOnlyMap.Checked = AppSettings.Trajectory.DragOnly.Value;
			toolItemToggleSearch.Checked = AppSettings.Trajectory.ShowSearch.Value;
			toolItemToggleRoute.Checked = AppSettings.Trajectory.ShowRoute.Value;
			toolItemToggleCoords.Checked = AppSettings.Trajectory.ShowCoords.Value;

			// The drag-only flag is passed inverted, the same way OnToggleDragonly does, so the
			// map property is true while the toggle is unchecked.
			googleMap.IsItemToggleDragOnlyMap = !toolItemToggleDragOnlyMap.Checked;
			googleMap.IsItemToggleSearch = toolItemToggleSearch.Checked;
			googleMap.IsItemToggleRoute = toolItemToggleRoute.Checked;
			googleMap.IsItemToggleCoords = toolItemToggleCoords.Checked;
		}

		protected override void SettingsSave()
		{
			// The map stores its own settings first; the form then stores its splitter and toggle
			// states.
			googleMap.SettingsSave();

			AppSettings.Trajectory.HidePanel.Value = splitContainer1.Panel2Collapsed;
			AppSettings.Trajectory.HideCharts.Value = splitContainer.Panel2Collapsed;

			AppSettings.Trajectory.DragOnly.Value = toolItemToggleDragOnlyMap.Checked;
			AppSettings.Trajectory.ShowSearch.Value = toolItemToggleSearch.Checked;
			AppSettings.Trajectory.ShowRoute.Value = toolItemToggleRoute.Checked;
			AppSettings.Trajectory.ShowCoords.Value = toolItemToggleCoords.Checked;
		}

		#endregion

		#region LoadModel

		/// <summary>
		/// Any exception from loading is shown in a message box and reported as a failed open
		/// instead of propagating.
		/// </summary>
		protected override bool DoOpen(string path)
		{
			try
			{
				return LoadModel(path);
			}
			catch (Exception ex)
			{
				MsgBox.Error(this, ex, null);
				return false;
			}
		}

		/// <summary>
		/// Открывает для редактирования указанный трек.
		/// </summary>
		/// <param name="points"></param>
		public bool Open(IList<GisWaypoint> points)
		{
			// Takes points already in memory, so it skips the MaxEpochs warning and the exception
			// handling that DoOpen adds.
			return SetTrajectory(points);
		}

		private bool LoadModel(string path)
		{
			var tractlrLoader = new NmeaLoadingProgressTask();
			IList<GisWaypoint> points = tractlrLoader.Load(path);

			// Going over the limit only warns; for example 12000 points with a limit of 10000
			// shows both numbers and the trajectory still loads.
			if (points.Count > AppSettings.Trajectory.MaxEpochs.Value)
			{
				MsgBox.Warning(this, String.Format(GsgUiTranslation.ErrMaximumEpochsNumberReached(),
					points.Count, AppSettings.Trajectory.MaxEpochs.Value));
			}

			return SetTrajectory(points);
		}
		
		private bool SetTrajectory(IList<GisWaypoint> points)
		{
			// A null or empty list leaves the model unchanged and returns false, so nothing is
			// loaded.
			if (points == null || points.Count == 0)
				return false;

			model.SetTrajectory(points);

			// re-set start position
			GisWaypoint point1 = points[0];
			// The start position is written with the invariant culture, so 55.75 and 37.62 become
			// "55.75,37.62" even under a locale that uses a decimal comma.
			string startPos = point1.Latitude.ToString(CultureInfo.InvariantCulture);
			startPos += ("," + point1.Longitude.ToString(CultureInfo.InvariantCulture));
			AppSettings.Trajectory.MapCenter.Value = startPos;

			return true;
		}

		#endregion

		#region SaveModel

		/// <summary>
		/// An inconsistent trajectory blocks saving, while an epoch count over the limit only warns
		/// and the save goes ahead.
		/// </summary>
		protected override bool CheckSavePossible()
		{
			if (!model.CheckModelConsistent())
			{
				var message
					= GsgUiTranslation.TrajWarningInconsistentTrajectory();
				MsgBox.Warning(this, message);
				return false;
			}

			if (model.Count > AppSettings.Trajectory.MaxEpochs.Value)
			{
				MsgBox.Warning(this, String.Format(GsgUiTranslation.ErrMaximumEpochsNumberReached(),
					model.Count, AppSettings.Trajectory.MaxEpochs.Value));
			}

			return true;
		}

		protected override bool DoSave(string path)
		{
			try
			{
				return SaveModel(path);
			}
			catch (Exception ex)
			{
				MsgBox.Error(this, ex, null);
				return false;
			}
		}

		private bool SaveModel(string path)
		{
			// The file type for the path supplies the writer; any exception it throws is caught
			// and shown by DoSave.
			GisWptWriter saver =
				FileTypeReference.GetFileTypeInfo(path).CreateWriter();

			saver.Write(path, PointsConverter.ToGisPoints(model.Points));
			return true;
		}

		#endregion

		public override string GetFileDialogFilter()
		{
			return GsgFileFilters.GetFilesFilterTrajectory();
		}

		#region Events

		private void OnSave(object sender, EventArgs e)
		{
			Save();
		}

		private void OnSaveAs(object sender, EventArgs e)
		{
			SaveAs();
		}

		private void OnExport(object sender, EventArgs e)
		{
			// Unlike CheckSavePossible, an inconsistent trajectory only warns here, and the export
			// still opens.
			if (!model.CheckModelConsistent())
			{
				var message
					= GsgUiTranslation.TrajWarningInconsistentTrajectoryOnExport();
				MsgBox.Warning(this, message);
			}

			WaypointSource src = new WaypointSource(PointsConverter.ToGisPoints(model.Points));

			// The source is named after the short path, with a translated "(modified)" suffix
			// while there are unsaved changes.
			string suffix = " (" + GsgUiTranslation.Modified() + ")";
			src.SetName(GetShortPath() + (IsModified() ? suffix : ""));
			GsgUiServices.OpenTrajectoryConverterModal(src);
		}

		private void OnModelChanged(WaypointModel model, EventArgs info)
		{
			SetModified();
			UpdateControlEnableStatus();
		}

		/// <summary>
		/// Jammer changes mark the editor modified just as waypoint edits do.
		/// </summary>
		private void OnJammerModelChanged(JammerModel model, EventArgs info)
		{
			SetModified();
			UpdateControlEnableStatus();
		}

		private void UpdateControlEnableStatus()
		{
			// Save As and Export need at least one point; Save is enabled only while there are
			// unsaved changes.
			menuItemExport.Enabled = toolItemExport.Enabled = menuItemSaveAs.Enabled = (model.Count > 0);
			toolItemSave.Enabled = menuItemSave.Enabled = IsModified();
		}

		private void OnToggleParams(object sender, EventArgs e)
		{
			splitContainer1.Panel2Collapsed = !toolItemToggleParams.Checked;
		}

		private void OnToggleTrajectory(object sender, EventArgs e)
		{
			splitContainer.Panel2Collapsed = !toolItemToggleTrajectory.Checked;
		}

		private void OnToggleDragonly(object sender, EventArgs e)
		{
			googleMap.IsItemToggleDragOnlyMap = !toolItemToggleDragOnlyMap.Checked;
		}

		private void OnToggleSearch(object sender, EventArgs e)
		{
			// The search and route panels are exclusive: toggling search always clears the route
			// panel first, and OnToggleRoute does the reverse.
			if (toolItemToggleRoute.Checked)
			{
				googleMap.IsItemToggleRoute = false;
				toolItemToggleRoute.Checked = false;
			}

			googleMap.IsItemToggleSearch = toolItemToggleSearch.Checked;
		}

		private void OnToggleRoute(object sender, EventArgs e)
		{
			if (toolItemToggleSearch.Checked)
			{
				googleMap.IsItemToggleSearch = false;
				toolItemToggleSearch.Checked = false;
			}

			googleMap.IsItemToggleRoute = toolItemToggleRoute.Checked;
		}

		private void OnToggleCoordinates(object sender, EventArgs e)
		{
			googleMap.IsItemToggleCoords = toolItemToggleCoords.Checked;
		}

		#endregion

		#region Charts

		private void ResizeCharts()
		{
			// The chart area is a quarter of the client height, but at least 280 px. At 426 px:
			// max(106, 280) = 280, splitter at 146. At 1400 px: 350, splitter at 1050. At 280 px
			// or less the splitter is not moved.
			int updatedValue = Math.Max(ClientSize.Height / 4, 2 * 140);

			if (updatedValue < ClientSize.Height)
				splitContainer.SplitterDistance = ClientSize.Height - updatedValue;
		}

		#region Events

		private void OnFormShown(object sender, EventArgs e)
		{
			ResizeCharts();
		}

		private void OnFormResize(object sender, EventArgs e)
		{
			// Wired to splitContainer.Resize, not to the form's own Resize event.
			ResizeCharts();
		}

		#endregion

		#endregion

		/// <summary>
		/// Removes the handler so the scenario editor's event no longer refers to this closed form.
		/// </summary>
		private void FormGMapsTrajectoryEditor_FormClosed(object sender, FormClosedEventArgs e)
		{
			if(scenario_editor != null)
			{
				scenario_editor.JammersChanged -= updateJammers;
				scenario_editor = null;
			}
		}

		#region Undo/Redo

		private void OnUndoClicked(object sender, EventArgs e)
		{
			// The undoRedoMenuUpdater keeps the enabled state and text of these menu items.
			undoRedoManager.Undo();
		}

		private void OnRedoClicked(object sender, EventArgs e)
		{
			undoRedoManager.Redo();
		}

		#endregion

		#region Google Maps API - showing progress issues

		private void OnLongRequest()
		{
			// Disabling the whole form blocks all input until the map raises RequestIsDone.
			Enabled = false;
		}

		private void OnRequestIsDone()
		{
			Enabled = true;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Controls are children of the form, so base.Dispose releases them; this step releases
			// only the components container.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGMapsTrajectoryEditor));
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolItemToggleParams = new System.Windows.Forms.ToolStripButton();
			this.toolItemToggleTrajectory = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolItemToggleDragOnlyMap = new System.Windows.Forms.ToolStripButton();
			this.toolItemToggleCoords = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolItemToggleSearch = new System.Windows.Forms.ToolStripButton();
			this.toolItemToggleRoute = new System.Windows.Forms.ToolStripButton();
			this.toolItemExport = new System.Windows.Forms.ToolStripButton();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.googleMap = new GsgUi.Editors.Trajectory.GoogleMaps.GoogleMap();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPagePoints = new System.Windows.Forms.TabPage();
			this.pointsControl = new GsgUi.Editors.Trajectory.GoogleMaps.GmUcPoints();
			this.charts = new GsgUi.Editors.Trajectory.Charts.ChartsPanel();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemExport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMerged = new System.Windows.Forms.ToolStrip();
			this.toolItemSave = new System.Windows.Forms.ToolStripButton();
			this.toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPagePoints.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.toolStripMerged.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.AutoSize = false;
			this.toolStrip.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolItemToggleParams,
            this.toolItemToggleTrajectory,
            this.toolStripSeparator1,
            this.toolItemToggleDragOnlyMap,
            this.toolItemToggleCoords,
            this.toolStripSeparator2,
            this.toolItemToggleSearch,
            this.toolItemToggleRoute,
            this.toolItemExport});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.toolStrip.Size = new System.Drawing.Size(30, 426);
			this.toolStrip.TabIndex = 0;
			this.toolStrip.Text = "ToolStrip";
			// 
			// toolItemToggleParams
			// 
			this.toolItemToggleParams.AutoSize = false;
			this.toolItemToggleParams.CheckOnClick = true;
			this.toolItemToggleParams.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolItemToggleParams.Image = global::GsgUi.Properties.Resources.icoSplit.ToBitmap();
			this.toolItemToggleParams.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolItemToggleParams.Name = "toolItemToggleParams";
			this.toolItemToggleParams.Size = new System.Drawing.Size(24, 24);
			this.toolItemToggleParams.Click += new System.EventHandler(this.OnToggleParams);
			// 
			// toolItemToggleTrajectory
			// 
			this.toolItemToggleTrajectory.AutoSize = false;
			this.toolItemToggleTrajectory.CheckOnClick = true;
			this.toolItemToggleTrajectory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolItemToggleTrajectory.Image = ((System.Drawing.Image)(resources.GetObject("toolItemToggleTrajectory.Image")));
			this.toolItemToggleTrajectory.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolItemToggleTrajectory.Name = "toolItemToggleTrajectory";
			this.toolItemToggleTrajectory.Size = new System.Drawing.Size(24, 24);
			this.toolItemToggleTrajectory.Click += new System.EventHandler(this.OnToggleTrajectory);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(29, 6);
			// 
			// toolItemToggleDragOnlyMap
			// 
			this.toolItemToggleDragOnlyMap.AutoSize = false;
			this.toolItemToggleDragOnlyMap.CheckOnClick = true;
			this.toolItemToggleDragOnlyMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolItemToggleDragOnlyMap.Image = global::GsgUi.Properties.Resources.icoHand.ToBitmap();
			this.toolItemToggleDragOnlyMap.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolItemToggleDragOnlyMap.Name = "toolItemToggleDragOnlyMap";
			this.toolItemToggleDragOnlyMap.Size = new System.Drawing.Size(24, 24);
			this.toolItemToggleDragOnlyMap.Click += new System.EventHandler(this.OnToggleDragonly);
			// 
			// toolItemToggleCoords
			// 
			this.toolItemToggleCoords.AutoSize = false;
			this.toolItemToggleCoords.CheckOnClick = true;
			this.toolItemToggleCoords.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolItemToggleCoords.Image = global::GsgUi.Properties.Resources.icoCursorCoords.ToBitmap();
			this.toolItemToggleCoords.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolItemToggleCoords.Name = "toolItemToggleCoords";
			this.toolItemToggleCoords.Size = new System.Drawing.Size(24, 24);
			this.toolItemToggleCoords.Click += new System.EventHandler(this.OnToggleCoordinates);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(29, 6);
			// 
			// toolItemToggleSearch
			// 
			this.toolItemToggleSearch.AutoSize = false;
			this.toolItemToggleSearch.CheckOnClick = true;
			this.toolItemToggleSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolItemToggleSearch.Image = global::GsgUi.Properties.Resources.icoSearch.ToBitmap();
			this.toolItemToggleSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolItemToggleSearch.Name = "toolItemToggleSearch";
			this.toolItemToggleSearch.Size = new System.Drawing.Size(24, 24);
			this.toolItemToggleSearch.Click += new System.EventHandler(this.OnToggleSearch);
			// 
			// toolItemToggleRoute
			// 
			this.toolItemToggleRoute.AutoSize = false;
			this.toolItemToggleRoute.CheckOnClick = true;
			this.toolItemToggleRoute.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolItemToggleRoute.Image = global::GsgUi.Properties.Resources.icoBuildRoute.ToBitmap();
			this.toolItemToggleRoute.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolItemToggleRoute.Name = "toolItemToggleRoute";
			this.toolItemToggleRoute.Size = new System.Drawing.Size(24, 24);
			this.toolItemToggleRoute.Click += new System.EventHandler(this.OnToggleRoute);
			// 
			// toolItemExport
			// 
			this.toolItemExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolItemExport.Enabled = false;
			this.toolItemExport.Image = global::GsgUi.Properties.Resources.icoTrajectoryConverter16x16;
			this.toolItemExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolItemExport.Name = "toolItemExport";
			this.toolItemExport.Size = new System.Drawing.Size(29, 20);
			this.toolItemExport.Click += new System.EventHandler(this.OnExport);
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer.Location = new System.Drawing.Point(30, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.splitContainer1);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.charts);
			this.splitContainer.Size = new System.Drawing.Size(614, 426);
			this.splitContainer.SplitterDistance = 318;
			this.splitContainer.SplitterWidth = 5;
			this.splitContainer.TabIndex = 2;
			this.splitContainer.Resize += new System.EventHandler(this.OnFormResize);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.googleMap);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tabControl);
			this.splitContainer1.Size = new System.Drawing.Size(614, 318);
			this.splitContainer1.SplitterDistance = 434;
			this.splitContainer1.SplitterWidth = 5;
			this.splitContainer1.TabIndex = 1;
			// 
			// googleMap
			// 
			this.googleMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.googleMap.IsItemToggleCoords = false;
			this.googleMap.IsItemToggleDragOnlyMap = false;
			this.googleMap.IsItemToggleRoute = false;
			this.googleMap.IsItemToggleSearch = false;
			this.googleMap.Location = new System.Drawing.Point(0, 0);
			this.googleMap.Margin = new System.Windows.Forms.Padding(4);
			this.googleMap.Name = "googleMap";
			this.googleMap.Size = new System.Drawing.Size(434, 318);
			this.googleMap.TabIndex = 0;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPagePoints);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(175, 318);
			this.tabControl.TabIndex = 0;
			// 
			// tabPagePoints
			// 
			this.tabPagePoints.Controls.Add(this.pointsControl);
			this.tabPagePoints.Location = new System.Drawing.Point(4, 22);
			this.tabPagePoints.Margin = new System.Windows.Forms.Padding(0);
			this.tabPagePoints.Name = "tabPagePoints";
			this.tabPagePoints.Size = new System.Drawing.Size(167, 292);
			this.tabPagePoints.TabIndex = 0;
			this.tabPagePoints.Text = "points";
			this.tabPagePoints.UseVisualStyleBackColor = true;
			// 
			// pointsControl
			// 
			this.pointsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pointsControl.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.pointsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pointsControl.Location = new System.Drawing.Point(0, 0);
			this.pointsControl.Margin = new System.Windows.Forms.Padding(0);
			this.pointsControl.Name = "pointsControl";
			this.pointsControl.Size = new System.Drawing.Size(167, 292);
			this.pointsControl.TabIndex = 0;
			// 
			// charts
			// 
			this.charts.AutoSize = true;
			this.charts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.charts.Location = new System.Drawing.Point(0, 0);
			this.charts.Margin = new System.Windows.Forms.Padding(4);
			this.charts.Name = "charts";
			this.charts.Size = new System.Drawing.Size(614, 103);
			this.charts.TabIndex = 0;
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
			this.menuStrip.Size = new System.Drawing.Size(644, 24);
			this.menuStrip.TabIndex = 3;
			this.menuStrip.Text = "MenuStrip";
			this.menuStrip.Visible = false;
			// 
			// menuItemFile
			// 
			this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSave,
            this.menuItemSaveAs,
            this.menuItemExport});
			this.menuItemFile.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.menuItemFile.MergeIndex = 0;
			this.menuItemFile.Name = "menuItemFile";
			this.menuItemFile.Size = new System.Drawing.Size(37, 20);
			this.menuItemFile.Text = "File";
			// 
			// menuItemSave
			// 
			this.menuItemSave.Enabled = false;
			this.menuItemSave.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.menuItemSave.MergeIndex = 2;
			this.menuItemSave.Name = "menuItemSave";
			this.menuItemSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.menuItemSave.Size = new System.Drawing.Size(138, 22);
			this.menuItemSave.Text = "Save";
			this.menuItemSave.Click += new System.EventHandler(this.OnSave);
			// 
			// menuItemSaveAs
			// 
			this.menuItemSaveAs.Enabled = false;
			this.menuItemSaveAs.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.menuItemSaveAs.MergeIndex = 3;
			this.menuItemSaveAs.Name = "menuItemSaveAs";
			this.menuItemSaveAs.Size = new System.Drawing.Size(138, 22);
			this.menuItemSaveAs.Text = "SaveAs";
			this.menuItemSaveAs.Click += new System.EventHandler(this.OnSaveAs);
			// 
			// menuItemExport
			// 
			this.menuItemExport.Enabled = false;
			this.menuItemExport.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.menuItemExport.MergeIndex = 4;
			this.menuItemExport.Name = "menuItemExport";
			this.menuItemExport.Size = new System.Drawing.Size(138, 22);
			this.menuItemExport.Text = "Export";
			this.menuItemExport.Click += new System.EventHandler(this.OnExport);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemUndo,
            this.menuItemRedo});
			this.menuItemEdit.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.menuItemEdit.MergeIndex = 1;
			this.menuItemEdit.Name = "menuItemEdit";
			this.menuItemEdit.Size = new System.Drawing.Size(39, 20);
			this.menuItemEdit.Text = "Edit";
			// 
			// menuItemUndo
			// 
			this.menuItemUndo.Name = "menuItemUndo";
			this.menuItemUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.menuItemUndo.Size = new System.Drawing.Size(144, 22);
			this.menuItemUndo.Text = "Undo";
			this.menuItemUndo.Click += new System.EventHandler(this.OnUndoClicked);
			// 
			// menuItemRedo
			// 
			this.menuItemRedo.Name = "menuItemRedo";
			this.menuItemRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
			this.menuItemRedo.Size = new System.Drawing.Size(144, 22);
			this.menuItemRedo.Text = "Redo";
			this.menuItemRedo.Click += new System.EventHandler(this.OnRedoClicked);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// toolStripMerged
			// 
			this.toolStripMerged.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolItemSave});
			this.toolStripMerged.Location = new System.Drawing.Point(30, 0);
			this.toolStripMerged.Name = "toolStripMerged";
			this.toolStripMerged.Size = new System.Drawing.Size(614, 25);
			this.toolStripMerged.TabIndex = 4;
			this.toolStripMerged.Text = "toolStrip1";
			this.toolStripMerged.Visible = false;
			// 
			// toolItemSave
			// 
			this.toolItemSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolItemSave.Enabled = false;
			this.toolItemSave.Image = global::GsgUi.Properties.Resources.icoSave32x32;
			this.toolItemSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolItemSave.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.toolItemSave.MergeIndex = 1;
			this.toolItemSave.Name = "toolItemSave";
			this.toolItemSave.Size = new System.Drawing.Size(23, 22);
			this.toolItemSave.Click += new System.EventHandler(this.OnSave);
			// 
			// FormGMapsTrajectoryEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 426);
			this.Controls.Add(this.toolStripMerged);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip;
			this.Name = "FormGMapsTrajectoryEditor";
			this.ShowInTaskbar = false;
			this.Text = "Trajectory Editor";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGMapsTrajectoryEditor_FormClosed);
			this.Shown += new System.EventHandler(this.OnFormShown);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPagePoints.ResumeLayout(false);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStripMerged.ResumeLayout(false);
			this.toolStripMerged.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		#endregion

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Splits the client area into the map area above and the charts below; Panel2 is fixed, so
		/// the charts keep their height when the form resizes.
		/// </summary>
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem menuItemFile;
		private System.Windows.Forms.ToolStripMenuItem menuItemSave;
		private System.Windows.Forms.ToolStripMenuItem menuItemSaveAs;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStripMerged;
		private System.Windows.Forms.ToolStripButton toolItemSave;
		private System.Windows.Forms.ToolStripButton toolItemToggleParams;
		private System.Windows.Forms.ToolStripButton toolItemToggleDragOnlyMap;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolItemToggleSearch;
		private System.Windows.Forms.ToolStripButton toolItemToggleRoute;
		private System.Windows.Forms.ToolStripButton toolItemToggleCoords;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menuItemExport;
		private System.Windows.Forms.ToolStripButton toolItemExport;
		/// <summary>
		/// Nested in the top panel of splitContainer, with the map on the left and the points tab
		/// on the right.
		/// </summary>
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPagePoints;
		private GsgUi.Editors.Trajectory.GoogleMaps.GmUcPoints pointsControl;
		private GsgUi.Editors.Trajectory.Charts.ChartsPanel charts;
		private System.Windows.Forms.ToolStripButton toolItemToggleTrajectory;
		private GsgUi.Editors.Trajectory.GoogleMaps.GoogleMap googleMap;
		private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo;
	}
}

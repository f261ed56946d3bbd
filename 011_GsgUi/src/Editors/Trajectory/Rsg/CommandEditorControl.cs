/*
 * Runs a modal dialog where the user picks an RSG command type from a grouped tree, fills in its
 * parameters in an editor supplied by the chosen node, and sets the time at which it applies. Each
 * selectable tree entry is an RsgControlNode; selecting one makes it currentNode, which removes
 * the previous node's editor and docks the new node's editor in the parameters group. On OK, the
 * entered time and RsgStateProvider go to currentNode.CreateRsgItems, and the result is exposed
 * through CreatedRsgItems before the dialog closes with OK. Callers set PlayingMode, Time and
 * TimeStep before the form loads, because OnLoad copies them into the time control and the enabled
 * state.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TalriTiaAppControls.Controls;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Utils;

using TalriTiaAppUtilities.Translation;

using WelleVia.Editors.Trajectory.Rsg;

using GsgUi.Translation;

#endregion

namespace GsgUi.Editors.Trajectory.Rsg {
    /// <summary>
    /// Form for editing RSG control commands
    /// </summary>

    [SuppressMessage( "Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance" )]
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class CommandEditorControl : Form {

        /// <summary>
        /// Node whose editor is shown in the parameters group. It is null until a command node is
        /// selected, and selecting a group header sets it back to null; while it is null, OK and
        /// the time group are disabled.
        /// </summary>
        private RsgControlNode currentNode;
        private bool playingMode;
        /// <summary>
        /// Result of the last successful CreateRsgItems call in OnOkClicked; null until then.
        /// </summary>
        private RsgModelItem[] createdRsgItems;

        private IContainer components;
        private FlowLayoutPanel flowPanelDialogButtons;
        private Button buttonOk;
        private Button buttonCancel;
        private TreeView treeViewCommands;
        private GroupBox groupBoxCommandType;
        private GroupBox groupBoxCommandParams;
        private RadioButton radioButtonSinceStart;
        private RadioButton radioButtonNow;
        private TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBoxCommandTime;
        private TableLayoutPanel tableLayoutPanel1;
        private TimeSpanCtrl commandTime;

        #region Public properties

        /// <summary>
        /// Gets/sets playing mode
        /// </summary>

        public bool PlayingMode {
            get { return playingMode; }
            set { playingMode = value; }
        }

        /// <summary>
        /// Provides current state of RSG engine
        /// </summary>

        public IRsgEngineStateProvider RsgStateProvider {
            // Passed unchanged to CreateRsgItems on OK, so the node can base its items on the
            // engine's current state.
            get; set;
        }

        /// <summary>
        /// Gets/sets playing time interval
        /// </summary>

        public TimeSpan? Time {
            // Read in OnLoad to seed the time control, overriding any start time taken from a base
            // item. After OK it holds the time that was entered.
            get; set;
        }

        /// <summary>
        /// Gets/sets trajectory modeling step
        /// </summary>

        public double TimeStep {
            // Copied into the time control's Step in OnLoad.
            get; set;
        }

        /// <summary>
        /// Returns created RSG model items
        /// </summary>

        public RsgModelItem[] CreatedRsgItems {
            get { return createdRsgItems; }
        }

        #endregion

        ///////////////
        // construction, initialization

        #region construction, initialization

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="baseItem">Base RSG item (control point) for new item to create</param>
        public CommandEditorControl( RsgModelItem baseItem )
            : this() {

            // Scans the groups in the order they were added and returns the first node whose
            // CommandType equals baseItem's. If two nodes share a type, the one in the earlier
            // group wins.
            RsgCommandControlNode commandNode = this.FindCommandControlNode( baseItem );

            // With no match, the dialog opens with nothing selected and the time left at its
            // default.
            if( commandNode!=null ) {
                // Setting SelectedNode from code raises AfterSelect when the tree has a handle, by
                // then for the current node, which OnAfterTreeNodeSelect ignores. So the node is
                // activated explicitly here, with baseItem, to pre-fill its editor.
                this.treeViewCommands.SelectedNode = commandNode;
                this.SetCurrentNode( commandNode, baseItem );
                // This start time stays only if Time is null when the form loads; otherwise OnLoad
                // replaces it.
                this.commandTime.Interval = baseItem.StartTime;
            }
        }

        /// <summary>
        /// Processes Shown event.
        /// </summary>
        /// <param name="e">Event parameter</param>
        protected override void OnShown( EventArgs e ) {
            // Moves focus forward from the parameters group into its nested controls, so input
            // starts in the command editor rather than in the tree.
            this.SelectNextControl( this.groupBoxCommandParams, true, true, true, false );
            base.OnShown( e );
        }

        #endregion

        #region Private members

        /// <summary>
        /// Ctor.
        /// </summary>
        public CommandEditorControl() {
            // The designer controls must exist before nodes are added to the tree. Localize then
            // overwrites the designer's placeholder texts.
            this.InitializeComponent();
            this.InitializeCommandNodes();
            this.Localize();
            // Expands every group so all command types are visible at once.
            this.treeViewCommands.ExpandAll();
        }

        /// <summary>
        /// Localizes form.
        /// </summary>
        private void Localize() {
            this.Text = GsgUiTranslation.RsgCommandEditor();
            this.groupBoxCommandType.Text = GsgUiTranslation.RsgCommandType();
            this.groupBoxCommandParams.Text = GsgUiTranslation.RsgCommandParameters();
            this.groupBoxCommandTime.Text = GsgUiTranslation.RsgCommandTime();
            this.radioButtonSinceStart.Text = GsgUiTranslation.RsgRadioBtnSinceStart();
            this.radioButtonNow.Text = GsgUiTranslation.RsgRadioBtnNow();
            this.buttonOk.Text = CommonTranslation.OK();
            this.buttonCancel.Text = CommonTranslation.Cancel();
        }

        /// <summary>
        /// Processes 'Load' event.
        /// </summary>
        private void OnLoad( object sender, EventArgs e ) {
            // When Time is null, the interval stays at the designer's zero or at the base item's
            // start time.
            if( this.Time!=null ) this.commandTime.Interval = this.Time.Value;
            this.commandTime.Step = this.TimeStep;
            // Runs here because PlayingMode is normally set after construction, before the form is
            // shown.
            this.UpdateControlsEnabledState();
        }

        /// <summary>
        /// Initializes command nodes.
        /// </summary>
        private void InitializeCommandNodes() {
            // The call order sets both the display order and which node FindCommandControlNode
            // finds first.
            this.InitializeCommandNodesSpecialGroup();
            this.InitializeCommandNodesSpeedGroup();
            this.InitializeCommandNodesPositionGroup();
            this.InitializeCommandNodesCourseGroup();
            this.InitializeCommandNodesAttitudeGroup();
            this.InitializeCommandNodesKeplerOrbitGroup();
            this.InitializeCommandNodesManeuvers();
        }

        /// <summary>
        /// Initializes command nodes of 'Special group'.
        /// </summary>
        private void InitializeCommandNodesSpecialGroup() {
            // Literal names are used in design mode in place of the translation lookup; the same
            // pattern repeats in each group initializer below.
            string groupName = IdeParams.IsDesignMode() ? "Special group" : GsgUiTranslation.RsgGroupNameSpecialGroup();

            var group = new TreeNode( groupName, new RsgCommandControlNode[] {
                new KeepGoingCommandNode()
            });

            this.treeViewCommands.Nodes.Add( group );
        }

        /// <summary>
        /// Initializes command nodes of 'Speed group'.
        /// </summary>
        private void InitializeCommandNodesSpeedGroup() {
            string groupName = IdeParams.IsDesignMode() ? "Speed group" : GsgUiTranslation.RsgGroupNameSpeed();

            var group = new TreeNode( groupName, new RsgCommandControlNode[] {
                new SpeedCommandNode(),
                new VSpeedCommandNode(),
                new VelocityCommandNode(),
                new EnuVelocityCommandNode(),
                new EcefVelocityCommandNode(),
                new AccelerationCommandNode(),
                new VAccelCommandNode(),
                new EnuAccelCommandNode(),
                new EcefAccelCommandNode()
            });

            this.treeViewCommands.Nodes.Add( group );
        }

        /// <summary>
        /// Initializes command nodes of 'Position group'.
        /// </summary>
        private void InitializeCommandNodesPositionGroup() {
            string groupName = IdeParams.IsDesignMode() ? "Position group" : GsgUiTranslation.RsgGroupNamePosition();

            var group = new TreeNode( groupName, new RsgCommandControlNode[] {
                new PositionCommandNode(),
                new EcefPositionCommandNode()
            });

            this.treeViewCommands.Nodes.Add( group );
        }

        /// <summary>
        /// Initializes command nodes of 'Course group'.
        /// </summary>
        private void InitializeCommandNodesCourseGroup() {
            string groupName = IdeParams.IsDesignMode() ? "Course group" : GsgUiTranslation.RsgGroupNameCourse();

            var group = new TreeNode( groupName, new RsgCommandControlNode[] {
                new HeadingCommandNode(),
                new VelocityCommandNode(),
                new RateHeadingCommandNode(),
                new TurningRadiusCommandNode()
            });

            this.treeViewCommands.Nodes.Add( group );
        }

        /// <summary>
        /// Initializes command nodes of 'Attitude group'.
        /// </summary>
        private void InitializeCommandNodesAttitudeGroup() {
            string groupName = IdeParams.IsDesignMode() ? "Attitude group" : GsgUiTranslation.RsgGroupNameAttitude();

            var group = new TreeNode( groupName, new RsgCommandControlNode[] {
                new PryAttitudeCommandNode(),
                new DPryAttitudeCommandNode(),
                new PryRateCommandNode(),
                new DPryRateCommandNode()
            });

            this.treeViewCommands.Nodes.Add( group );
        }

        /// <summary>
        /// Initializes command nodes of 'Kepler orbit group'.
        /// </summary>
        private void InitializeCommandNodesKeplerOrbitGroup() {
            string groupName = IdeParams.IsDesignMode() ? "Kepler orbit group" : GsgUiTranslation.RsgGroupNameKeplerOrbit();

            var group = new TreeNode( groupName, new RsgCommandControlNode[] {
                new KeplerOrbitCommandNode()
            });

            this.treeViewCommands.Nodes.Add( group );
        }

        /// <summary>
        /// Initializes command nodes of 'Maneuvers group'.
        /// </summary>
        private void InitializeCommandNodesManeuvers() {
            string groupName = IdeParams.IsDesignMode() ? "Maneuvers group" : GsgUiTranslation.RsgGroupNameManeuvers();

            // This array is typed RsgControlNode, not RsgCommandControlNode, so
            // FindCommandControlNode can preselect one of these nodes only if it is also an
            // RsgCommandControlNode. The two AccelerationManeuverNode entries differ only by their
            // constructor flag.
            var group = new TreeNode( groupName, new RsgControlNode[] {
                new TurnManeuverNode(),
                new AccelerationManeuverNode( false ),
                new AccelerationManeuverNode( true )
            });

            this.treeViewCommands.Nodes.Add( group );
        }

        /// <summary>
        /// Updates controls enabled state.
        /// </summary>
        private void UpdateControlsEnabledState() {
            // This runs before Now is enabled. On the first update that switches Now from disabled
            // to enabled, Since-start is checked again, so the newly available pair starts from
            // Since-start.
            if( this.radioButtonNow.Enabled==false && this.PlayingMode ) this.radioButtonSinceStart.Checked = true;

            this.radioButtonNow.Enabled = this.PlayingMode;
            // The OK button and the time group follow currentNode together, so a group header
            // selection disables both.
            this.buttonOk.Enabled = !( this.currentNode==null );
            this.groupBoxCommandTime.Enabled = !( this.currentNode==null );
        }

        /// <summary>
        /// Returns node for node-editor which corresponds the given editing item.
        /// </summary>
        /// <param name="item">Editing item</param>
        /// <returns>Node for node editor which corresponds the given editing item</returns>
        private RsgCommandControlNode FindCommandControlNode( RsgModelItem item ) {
            // The search covers only two levels: top-level groups and their direct children.
            foreach( TreeNode n in this.treeViewCommands.Nodes ) {
                foreach( TreeNode tn in n.Nodes ) {
                    RsgCommandControlNode cn = tn as RsgCommandControlNode;

                    if( cn!=null && cn.CommandType==item.CommandType ) return cn;
                }
            }

            return null;
        }

        /// <summary>
        /// Initializes with given node and its editing item.
        /// </summary>
        /// <param name="node">Control node</param>
        /// <param name="baseItem">Base RSG item (control point) for new item to create</param>
        private void SetCurrentNode( RsgControlNode node, RsgModelItem baseItem ) {
            // The previous node's editor is removed through its own DeleteControl first, so the
            // parameters group holds at most one editor at a time.
            this.DeleteControl( this.currentNode );

            this.currentNode = node;
            // baseItem is null when the call comes from a tree selection, and it is the
            // constructor's base item otherwise.
            this.CreateControl( this.currentNode, baseItem );
        }

        /// <summary>
        /// Removes control of current node from form.
        /// </summary>
        /// <param name="node">RSG control node</param>
        private void DeleteControl( RsgControlNode node ) {
            if( node==null ) return;

            node.DeleteControl();
        }

        /// <summary>
        /// Creates and shows node control.
        /// </summary>
        /// <param name="node">Control node</param>
        /// <param name="item">Item to initialize control</param>
        private void CreateControl( RsgControlNode node, RsgModelItem item ) {
            if( node==null ) return;

            Control control = node.CreateControl( item );
            // A node that returns no control leaves the parameters group empty but still stays
            // current, so OK remains enabled.
            if( control==null ) return;

            this.groupBoxCommandParams.Controls.Add( control );

            // Dock Top gives the editor the group's width and its own height: Mono's auto-sized
            // group box would grow by its caption at each layout with an editor docked Fill.
            control.Anchor = AnchorStyles.None;
            control.Dock = DockStyle.Top;
        }

        /// <summary>
        /// Reacts to OK-button click event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameter</param>
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        private void OnOkClicked( object sender, EventArgs e ) {

            // Guards the case where no command node is selected, since the OK click does nothing
            // without a node.
            if( this.currentNode==null ) return;

            // time

            TimeSpan time;

            // Reading Interval can throw on badly formatted text. The error is shown and the
            // dialog stays open for correction.
            try {
                time = this.commandTime.Interval;
            } catch( Exception ex ) {
                MsgBox.Error( this, ex, GsgUiTranslation.ErrBadFormat() );
                return;
            }

            // handle command

            try {

                // The node builds the items from its editor's input, the time and the engine
                // state. Invalid input is reported as InputValidationError.
                this.createdRsgItems = this.currentNode.CreateRsgItems( time, this.RsgStateProvider );

                // Time is updated even when the node returns null, so it reflects the last entered
                // time.
                this.Time = time;

                // A null result keeps the dialog open without a message and without setting
                // DialogResult.
                if( this.createdRsgItems==null ) return;

            } catch( RsgControlNode.InputValidationError ex ) {
                // Only validation errors are caught here and shown to the user. The dialog stays
                // open so the input can be corrected.
                MsgBox.Error( this, ex, null );
                return;
            }

            // close dialog

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reacts to Cancel-button click event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameter</param>
        private void OnCancelClicked( object sender, EventArgs e ) {
            // Setting DialogResult closes the modal form. The button's own designer DialogResult
            // and the CancelButton setting give the same result for Esc.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles tree tree view selection event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameter</param>
        private void OnAfterTreeNodeSelect( object sender, TreeViewEventArgs e ) {
            // This ignores the selection made from code in the constructor, of the node already
            // current. The action can't tell it: Mono reports a mouse click as Unknown too.
            if( e.Node==this.currentNode ) return;

            // Group headers are plain TreeNodes, so the cast yields null and clearing the editor
            // disables OK through UpdateControlsEnabledState.
            this.SetCurrentNode( e.Node as RsgControlNode, null );
            this.UpdateControlsEnabledState();
        }

        /// <summary>
        /// Releases resources.
        /// </summary>
        /// <param name="disposing">Indicates whether managed resources must be disposed</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( this.components!=null ) ) {
                this.components.Dispose();
            }

            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds a one-column table: the command tree in the stretching first row, then the
        /// parameters group, the time group and the right-to-left Cancel/OK buttons. It also wires
        /// AfterSelect, both button clicks and Load, and makes OK the AcceptButton so Enter
        /// triggers it.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( CommandEditorControl ) );
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBoxCommandTime = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.radioButtonNow = new RadioButton();
            this.radioButtonSinceStart = new RadioButton();
            this.groupBoxCommandParams = new GroupBox();
            this.groupBoxCommandType = new GroupBox();
            this.treeViewCommands = new TreeView();
            this.flowPanelDialogButtons = new FlowLayoutPanel();
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.commandTime = new TimeSpanCtrl();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxCommandTime.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBoxCommandType.SuspendLayout();
            this.flowPanelDialogButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.Controls.Add( this.groupBoxCommandTime, 0, 2 );
            this.tableLayoutPanel1.Controls.Add( this.groupBoxCommandParams, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.groupBoxCommandType, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.flowPanelDialogButtons, 0, 3 );
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point( 0, 0 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.RowStyles.Add( new RowStyle() );
            this.tableLayoutPanel1.RowStyles.Add( new RowStyle() );
            this.tableLayoutPanel1.RowStyles.Add( new RowStyle() );
            this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 20F ) );
            this.tableLayoutPanel1.Size = new Size( 404, 522 );
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBoxCommandTime
            // 
            this.groupBoxCommandTime.AutoSize = true;
            this.groupBoxCommandTime.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxCommandTime.Controls.Add( this.tableLayoutPanel3 );
            this.groupBoxCommandTime.Dock = DockStyle.Fill;
            this.groupBoxCommandTime.Location = new Point( 3, 396 );
            this.groupBoxCommandTime.Name = "groupBoxCommandTime";
            this.groupBoxCommandTime.Size = new Size( 398, 88 );
            this.groupBoxCommandTime.TabIndex = 3;
            this.groupBoxCommandTime.TabStop = false;
            this.groupBoxCommandTime.Text = "Time to apply command";
            // 
            // tableLayoutPanel3: docked at the top, as its group box grows with a child docked Fill under Mono
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel3.ColumnStyles.Add( new ColumnStyle() );
            this.tableLayoutPanel3.ColumnStyles.Add( new ColumnStyle( SizeType.Absolute, 194F ) );
            this.tableLayoutPanel3.Controls.Add( this.radioButtonNow, 0, 1 );
            this.tableLayoutPanel3.Controls.Add( this.radioButtonSinceStart, 0, 0 );
            this.tableLayoutPanel3.Controls.Add( this.commandTime, 1, 0 );
            this.tableLayoutPanel3.Dock = DockStyle.Top;
            this.tableLayoutPanel3.Location = new Point( 3, 16 );
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add( new RowStyle() );
            this.tableLayoutPanel3.RowStyles.Add( new RowStyle() );
            this.tableLayoutPanel3.RowStyles.Add( new RowStyle( SizeType.Absolute, 20F ) );
            this.tableLayoutPanel3.Size = new Size( 392, 69 );
            this.tableLayoutPanel3.TabIndex = 13;
            // 
            // radioButtonNow
            // 
            this.radioButtonNow.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.radioButtonNow.AutoSize = true;
            this.radioButtonNow.Location = new Point( 3, 29 );
            this.radioButtonNow.Name = "radioButtonNow";
            this.radioButtonNow.Size = new Size( 118, 17 );
            this.radioButtonNow.TabIndex = 12;
            this.radioButtonNow.TabStop = true;
            this.radioButtonNow.Text = "Now";
            this.radioButtonNow.UseVisualStyleBackColor = true;
            // 
            // radioButtonSinceStart
            // 
            this.radioButtonSinceStart.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.radioButtonSinceStart.AutoSize = true;
            this.radioButtonSinceStart.Checked = true;
            this.radioButtonSinceStart.Location = new Point( 3, 4 );
            this.radioButtonSinceStart.Name = "radioButtonSinceStart";
            this.radioButtonSinceStart.Size = new Size( 118, 17 );
            this.radioButtonSinceStart.TabIndex = 10;
            this.radioButtonSinceStart.TabStop = true;
            this.radioButtonSinceStart.Text = "Since scenario start";
            this.radioButtonSinceStart.UseVisualStyleBackColor = true;
            // 
            // groupBoxCommandParams
            // 
            this.groupBoxCommandParams.AutoSize = true;
            this.groupBoxCommandParams.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxCommandParams.Dock = DockStyle.Fill;
            this.groupBoxCommandParams.Location = new Point( 3, 290 );
            this.groupBoxCommandParams.MinimumSize = new Size( 0, 100 );
            this.groupBoxCommandParams.Name = "groupBoxCommandParams";
            this.groupBoxCommandParams.Size = new Size( 398, 100 );
            this.groupBoxCommandParams.TabIndex = 2;
            this.groupBoxCommandParams.TabStop = false;
            this.groupBoxCommandParams.Text = "Command parameters";
            // 
            // groupBoxCommandType
            // 
            this.groupBoxCommandType.AutoSize = true;
            this.groupBoxCommandType.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxCommandType.Controls.Add( this.treeViewCommands );
            this.groupBoxCommandType.Dock = DockStyle.Fill;
            this.groupBoxCommandType.Location = new Point( 3, 3 );
            this.groupBoxCommandType.MinimumSize = new Size( 0, 50 );
            this.groupBoxCommandType.Name = "groupBoxCommandType";
            this.groupBoxCommandType.Size = new Size( 398, 281 );
            this.groupBoxCommandType.TabIndex = 1;
            this.groupBoxCommandType.TabStop = false;
            this.groupBoxCommandType.Text = "Command type";
            // 
            // treeViewCommands
            // 
            this.treeViewCommands.Dock = DockStyle.Fill;
            this.treeViewCommands.FullRowSelect = true;
            this.treeViewCommands.HideSelection = false;
            this.treeViewCommands.Location = new Point( 3, 16 );
            this.treeViewCommands.Name = "treeViewCommands";
            this.treeViewCommands.ShowLines = false;
            this.treeViewCommands.Size = new Size( 392, 262 );
            this.treeViewCommands.TabIndex = 0;
            this.treeViewCommands.AfterSelect += new TreeViewEventHandler( this.OnAfterTreeNodeSelect );
            // 
            // flowPanelDialogButtons
            // 
            this.flowPanelDialogButtons.AutoSize = true;
            this.flowPanelDialogButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowPanelDialogButtons.Controls.Add( this.buttonCancel );
            this.flowPanelDialogButtons.Controls.Add( this.buttonOk );
            this.flowPanelDialogButtons.Dock = DockStyle.Fill;
            this.flowPanelDialogButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flowPanelDialogButtons.Location = new Point( 3, 490 );
            this.flowPanelDialogButtons.Name = "flowPanelDialogButtons";
            this.flowPanelDialogButtons.Size = new Size( 398, 29 );
            this.flowPanelDialogButtons.TabIndex = 15;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point( 320, 3 );
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size( 75, 23 );
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler( this.OnCancelClicked );
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point( 239, 3 );
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size( 75, 23 );
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler( this.OnOkClicked );
            // 
            // commandTime
            // 
            this.commandTime.Interval = TimeSpan.Parse( "00:00:00" );
            this.commandTime.Location = new Point( 127, 3 );
            this.commandTime.Name = "commandTime";
            this.commandTime.Seconds = 0D;
            this.commandTime.Size = new Size( 120, 20 );
            this.commandTime.Step = 1D;
            this.commandTime.TabIndex = 13;
            this.commandTime.Text = "00:00:00";
            // 
            // CommandEditorControl
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size( 404, 522 );
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Icon = (Icon)resources.GetObject( "$this.Icon" );
            this.Name = "CommandEditorControl";
            this.ShowInTaskbar = false;
            this.Text = "CommandEditorControl";
            this.Load += new EventHandler( this.OnLoad );
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxCommandTime.ResumeLayout( false );
            this.groupBoxCommandTime.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout( false );
            this.tableLayoutPanel3.PerformLayout();
            this.groupBoxCommandType.ResumeLayout( false );
            this.flowPanelDialogButtons.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}

/*
 * Edits a delete event's optional instance number. A checkbox says whether an instance is given,
 * and a numeric field from 1 to 8 holds it. EventToView keeps the event only when its type is
 * Delete, and copies OptionalInstance's value and Ok flag into the controls. ViewToEvent writes
 * both back through Set on that same object and does nothing until a Delete event has been loaded.
 * The field and its label are enabled only while the checkbox is checked.
 */
using TalriTiaAppControls.Controls;
using WelleVia.Editors.Events;
using GsgUi.Translation;

namespace GsgUi.Editors.EventEditor
{
    public class GsgEventEditorDelete : GsgEventEditor
    {
        #region Construction
        public GsgEventEditorDelete()
        {
            InitializeComponent();
            Localize();

            // Starts with no instance, which also disables the field and its label.
            InstanceUsed = false;
            // Instance defaults to 1 within 1 to 8.
            SetupIntNumericCtrl(numericInstance, 1, 1, 8, GsgUiTranslation.EventParamDeleteInstanceDescr());
        }
        #endregion

        #region Private
        private void Localize()
        {
            labelInstance.Text = GsgUiTranslation.EventParamDeleteInstanceLabel();
        }
        private GsgEventDelete eventDelete = null;

        #region Public interface
        public override void EventToView(GsgEvent gsgEvent)
        {
            // Other event types are ignored, and any previously kept Delete event stays the one
            // ViewToEvent writes to.
            if (gsgEvent.Type != GsgEventType.Delete)
            {
                return;
            }
            eventDelete = (GsgEventDelete)gsgEvent;

            // The value is copied even when Ok is false, so the field holds it while disabled.
            Instance = eventDelete.OptionalInstance.Value;
            InstanceUsed = eventDelete.OptionalInstance.Ok;
        }

        public override void ViewToEvent()
        {
            if (eventDelete == null)
            {
                return;
            }

            // Instance is passed even when unused, and the InstanceUsed flag tells Set whether it
            // applies.
            eventDelete.Set(Instance, InstanceUsed);
        }
        #endregion Public interface
        #region UI handling
        /// <summary>
        /// Handles user clicks on the checkbox and mirrors the enabling that the InstanceUsed
        /// setter does itself.
        /// </summary>
        private void OnInstanceCheckedChanged(object sender, System.EventArgs e)
        {
            numericInstance.Enabled = InstanceUsed;
            labelInstance.Enabled = InstanceUsed;
        }
        #endregion UI handling
         
        #region Designer generated code

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelInstance;
        private TalriTiaAppControls.Controls.NumericCtrl numericInstance;
        private System.Windows.Forms.CheckBox checkBoxInstance;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelInstance = new System.Windows.Forms.Label();
            this.numericInstance = new TalriTiaAppControls.Controls.NumericCtrl();
            this.checkBoxInstance = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericInstance)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.labelInstance, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericInstance, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxInstance, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(161, 26);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelInstance
            // 
            this.labelInstance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelInstance.AutoSize = true;
            this.labelInstance.Location = new System.Drawing.Point(3, 6);
            this.labelInstance.Name = "labelInstance";
            this.labelInstance.Size = new System.Drawing.Size(48, 13);
            this.labelInstance.TabIndex = 0;
            this.labelInstance.Text = "Instance";
            // 
            // numericInstance
            // 
            this.numericInstance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericInstance.DoubleValue = 0;
            this.numericInstance.IntValue = 0;
            this.numericInstance.Location = new System.Drawing.Point(57, 3);
            this.numericInstance.MinimumSize = new System.Drawing.Size(80, 0);
            this.numericInstance.Name = "numericInstance";
            this.numericInstance.Size = new System.Drawing.Size(80, 20);
            this.numericInstance.TabIndex = 1;
            // 
            // checkBoxInstance
            // 
            this.checkBoxInstance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxInstance.AutoSize = true;
            this.checkBoxInstance.Location = new System.Drawing.Point(143, 6);
            this.checkBoxInstance.Name = "checkBoxInstance";
            this.checkBoxInstance.Size = new System.Drawing.Size(15, 14);
            this.checkBoxInstance.TabIndex = 2;
            this.checkBoxInstance.UseVisualStyleBackColor = true;
            this.checkBoxInstance.CheckedChanged += new System.EventHandler(this.OnInstanceCheckedChanged);
            // 
            // GsgEventEditorDelete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GsgEventEditorDelete";
            this.Size = new System.Drawing.Size(161, 26);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericInstance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region Public properties
        public int Instance
        {
            get
            {
                return numericInstance.IntValue;
            }

            set
            {
                numericInstance.IntValue = value;
            }
        }

        public bool InstanceUsed
        {
            get
            {
                return checkBoxInstance.Checked;
            }

            set
            {
                // The setter enables the controls itself, because CheckedChanged does not fire
                // when the value is unchanged, for example when assigning false at construction.
                checkBoxInstance.Checked = value;
                numericInstance.Enabled = value;
                labelInstance.Enabled = value;
            }
        }
    }
    #endregion
}

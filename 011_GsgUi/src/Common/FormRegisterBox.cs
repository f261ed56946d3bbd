/*
 * Shows a modal dialog that takes a serial key typed as four four-character groups, passes it to
 * SecurityManager.Register and reports the result in a message box. Typing four characters in a
 * group moves focus onward, and Register is enabled only while all four groups hold four trimmed
 * characters. Success closes the dialog with OK, and the continue button closes it with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Application;
using WelleVia.Utils.Security;
using WelleVia.Utils.Settings;
using WelleVia.Utils.Parameters;
using GsgUi.Translation;

namespace GsgUi.Common
{
    public class FormRegisterBox : Form
    {
        private IContainer components;
        private TextBox textBoxKey0;
        private TextBox textBoxKey3;
        private TextBox textBoxKey1;
        private TextBox textBoxKey2;
        private Button buttonRegister;
        private Label labelEnterSerialPrompt;
        private Label label1;
        private Label labelKey2;
        private Label labelKey3;
        private FlowLayoutPanel flowLayoutPanel2;
        private Button buttonContinueWork;
        private CheckBox checkBoxDontShowAgain;
        private TableLayoutPanel tableLayoutPanel2;

        public FormRegisterBox()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with translated strings, and shows the
        /// continue button only when the product is neither registered nor expired-free, that is,
        /// unregistered and expired.
        /// </summary>
        private void Initialize()
        {
            Text = GsgUiTranslation.TitleRegisterBox();
            buttonRegister.Text = GsgUiTranslation.LabelRegister();
            labelEnterSerialPrompt.Text = GsgUiTranslation.RegisterPrompt();
            checkBoxDontShowAgain.Text = GsgUiTranslation.LabelCheckBoxDontShowAgain();

            buttonContinueWork.Visible = !SecurityManager.IsRegistered() && SecurityManager.IsExpired();
            if (checkBoxDontShowAgain.Visible)
            {
                checkBoxDontShowAgain.Visible = !SecurityManager.IsRegistered() && SecurityManager.IsExpired();
            }
        }

        /// <summary>
        /// Runs after the constructor, so it overrides the visibility set in Initialize.
        /// </summary>
        public void HideCheckBoxDontShowAgain()
        {
            checkBoxDontShowAgain.Visible = false;
        }

        private void OnRegister(object sender, EventArgs e)
        {
            // The groups are joined with no separator, so "ab12", "cd34", "ef56" and "gh78" become
            // "AB12CD34EF56GH78".
            string key = (textBoxKey0.Text + textBoxKey1.Text + textBoxKey2.Text + textBoxKey3.Text).Trim().ToUpper();
            if (SecurityManager.Register(key))
            {
                MsgBox.Show(this, string.Format(GsgUiTranslation.RegisterMsgOK(), AppInfo.GetAppProductName()));
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MsgBox.Error(this, GsgUiTranslation.RegisterMsgNOK());
        }

        private void OnKeyQuadEnter(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Selecting the whole group lets new typing replace it.
            textBox.SelectAll();
        }

        private void OnKeyQuadTextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            if (textBox.Text.Trim().Length == 4)
            {
                // Wrap is off, so focus moves forward in tab order and never cycles back to the
                // first group.
                SelectNextControl(textBox, true, true, false, false);
            }

            bool enable = textBoxKey0.Text.Trim().Length == 4;
            enable &= textBoxKey1.Text.Trim().Length == 4;
            enable &= textBoxKey2.Text.Trim().Length == 4;
            enable &= textBoxKey3.Text.Trim().Length == 4;

            buttonRegister.Enabled = enable;
        }

        private void OnContinueWork(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void checkBoxDontShowAgain_CheckedChanged(object sender, EventArgs e)
        {
            ((ParamValue<int>)AppSettings.General.HideRegisterBox).Value = checkBoxDontShowAgain.Checked ? 1 : 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Register is the AcceptButton, so Enter triggers it once enabled, and Escape triggers the
        /// continue button because it is the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormRegisterBox));
            buttonRegister = new Button();
            labelEnterSerialPrompt = new Label();
            textBoxKey0 = new TextBox();
            textBoxKey3 = new TextBox();
            textBoxKey1 = new TextBox();
            textBoxKey2 = new TextBox();
            label1 = new Label();
            labelKey2 = new Label();
            labelKey3 = new Label();
            flowLayoutPanel2 = new FlowLayoutPanel();
            buttonContinueWork = new Button();
            checkBoxDontShowAgain = new CheckBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();

            // buttonRegister
            buttonRegister.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            buttonRegister.AutoSize = true;
            buttonRegister.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.SetColumnSpan(buttonRegister, 7);
            buttonRegister.Enabled = false;
            buttonRegister.Image = Properties.Resources.icoApply.ToBitmap();
            buttonRegister.ImageAlign = ContentAlignment.MiddleLeft;
            buttonRegister.Location = new Point(13, 58);
            buttonRegister.MinimumSize = new Size(230, 26);
            buttonRegister.Name = "buttonRegister";
            buttonRegister.Padding = new Padding(3, 0, 0, 0);
            buttonRegister.Size = new Size(253, 26);
            buttonRegister.TabIndex = 8;
            buttonRegister.Text = "Register";
            buttonRegister.UseVisualStyleBackColor = true;
            buttonRegister.Click += OnRegister;

            // labelEnterSerialPrompt
            labelEnterSerialPrompt.Anchor = AnchorStyles.Left;
            labelEnterSerialPrompt.AutoSize = true;
            tableLayoutPanel2.SetColumnSpan(labelEnterSerialPrompt, 7);
            labelEnterSerialPrompt.Location = new Point(13, 13);
            labelEnterSerialPrompt.Margin = new Padding(3);
            labelEnterSerialPrompt.Name = "labelEnterSerialPrompt";
            labelEnterSerialPrompt.Size = new Size(131, 13);
            labelEnterSerialPrompt.TabIndex = 0;
            labelEnterSerialPrompt.Text = "Please enter serial number";

            // textBoxKey0
            textBoxKey0.Dock = DockStyle.Fill;
            textBoxKey0.Location = new Point(13, 32);
            textBoxKey0.MaxLength = 4;
            textBoxKey0.MinimumSize = new Size(55, 20);
            textBoxKey0.Name = "textBoxKey0";
            textBoxKey0.Size = new Size(55, 20);
            textBoxKey0.TabIndex = 1;
            textBoxKey0.TextAlign = HorizontalAlignment.Center;
            textBoxKey0.TextChanged += OnKeyQuadTextChanged;
            textBoxKey0.Enter += OnKeyQuadEnter;

            // textBoxKey3
            textBoxKey3.Dock = DockStyle.Fill;
            textBoxKey3.Location = new Point(217, 32);
            textBoxKey3.MaxLength = 4;
            textBoxKey3.MinimumSize = new Size(55, 20);
            textBoxKey3.Name = "textBoxKey3";
            textBoxKey3.Size = new Size(55, 20);
            textBoxKey3.TabIndex = 7;
            textBoxKey3.TextAlign = HorizontalAlignment.Center;
            textBoxKey3.TextChanged += OnKeyQuadTextChanged;
            textBoxKey3.Enter += OnKeyQuadEnter;

            // textBoxKey1
            textBoxKey1.Dock = DockStyle.Fill;
            textBoxKey1.Location = new Point(81, 32);
            textBoxKey1.MaxLength = 4;
            textBoxKey1.MinimumSize = new Size(55, 20);
            textBoxKey1.Name = "textBoxKey1";
            textBoxKey1.Size = new Size(55, 20);
            textBoxKey1.TabIndex = 3;
            textBoxKey1.TextAlign = HorizontalAlignment.Center;
            textBoxKey1.TextChanged += OnKeyQuadTextChanged;
            textBoxKey1.Enter += OnKeyQuadEnter;

            // textBoxKey2
            textBoxKey2.Dock = DockStyle.Fill;
            textBoxKey2.Location = new Point(149, 32);
            textBoxKey2.MaxLength = 4;
            textBoxKey2.MinimumSize = new Size(55, 20);
            textBoxKey2.Name = "textBoxKey2";
            textBoxKey2.Size = new Size(55, 20);
            textBoxKey2.TabIndex = 5;
            textBoxKey2.TextAlign = HorizontalAlignment.Center;
            textBoxKey2.TextChanged += OnKeyQuadTextChanged;
            textBoxKey2.Enter += OnKeyQuadEnter;

            // label1
            label1.Anchor = AnchorStyles.None;
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            label1.Location = new Point(64, 32);
            label1.Margin = new Padding(0);
            label1.Name = "label1";
            label1.Size = new Size(14, 20);
            label1.TabIndex = 2;
            label1.Text = "-";

            // labelKey2
            labelKey2.Anchor = AnchorStyles.None;
            labelKey2.AutoSize = true;
            labelKey2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            labelKey2.Location = new Point(132, 32);
            labelKey2.Margin = new Padding(0);
            labelKey2.Name = "labelKey2";
            labelKey2.Size = new Size(14, 20);
            labelKey2.TabIndex = 4;
            labelKey2.Text = "-";

            // labelKey3
            labelKey3.Anchor = AnchorStyles.None;
            labelKey3.AutoSize = true;
            labelKey3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            labelKey3.Location = new Point(200, 32);
            labelKey3.Margin = new Padding(0);
            labelKey3.Name = "labelKey3";
            labelKey3.Size = new Size(14, 20);
            labelKey3.TabIndex = 6;
            labelKey3.Text = "-";

            // flowLayoutPanel2
            flowLayoutPanel2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel2.AutoSize = true;
            flowLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel2.Location = new Point(19, 85);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new Size(0, 0);
            flowLayoutPanel2.TabIndex = 10;

            // buttonContinueWork
            buttonContinueWork.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            buttonContinueWork.AutoSize = true;
            buttonContinueWork.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.SetColumnSpan(buttonContinueWork, 7);
            buttonContinueWork.DialogResult = DialogResult.Cancel;
            buttonContinueWork.Image = Properties.Resources.icoUploader.ToBitmap();
            buttonContinueWork.ImageAlign = ContentAlignment.MiddleLeft;
            buttonContinueWork.Location = new Point(13, 90);
            buttonContinueWork.MinimumSize = new Size(230, 26);
            buttonContinueWork.Name = "buttonContinueWork";
            buttonContinueWork.Size = new Size(253, 26);
            buttonContinueWork.TabIndex = 9;
            buttonContinueWork.Text = "Continue work in Uploader mode";
            buttonContinueWork.UseVisualStyleBackColor = true;
            buttonContinueWork.Click += OnContinueWork;

            // checkBoxDontShowAgain
            checkBoxDontShowAgain.Anchor = AnchorStyles.None;
            checkBoxDontShowAgain.AutoSize = true;
            tableLayoutPanel2.SetColumnSpan(checkBoxDontShowAgain, 7);
            checkBoxDontShowAgain.Location = new Point(56, 122);
            checkBoxDontShowAgain.Name = "checkBoxDontShowAgain";
            checkBoxDontShowAgain.Size = new Size(166, 17);
            checkBoxDontShowAgain.TabIndex = 11;
            checkBoxDontShowAgain.Text = "Don't show this window again";
            checkBoxDontShowAgain.TextAlign = ContentAlignment.MiddleCenter;
            checkBoxDontShowAgain.UseVisualStyleBackColor = true;
            checkBoxDontShowAgain.CheckedChanged += checkBoxDontShowAgain_CheckedChanged;

            // tableLayoutPanel2
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 7;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 24.99999F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel2.Controls.Add(textBoxKey3, 6, 1);
            tableLayoutPanel2.Controls.Add(labelKey3, 5, 1);
            tableLayoutPanel2.Controls.Add(textBoxKey2, 4, 1);
            tableLayoutPanel2.Controls.Add(labelKey2, 3, 1);
            tableLayoutPanel2.Controls.Add(textBoxKey1, 2, 1);
            tableLayoutPanel2.Controls.Add(label1, 1, 1);
            tableLayoutPanel2.Controls.Add(textBoxKey0, 0, 1);
            tableLayoutPanel2.Controls.Add(checkBoxDontShowAgain, 0, 4);
            tableLayoutPanel2.Controls.Add(labelEnterSerialPrompt, 0, 0);
            tableLayoutPanel2.Controls.Add(buttonRegister, 0, 2);
            tableLayoutPanel2.Controls.Add(buttonContinueWork, 0, 3);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.Padding = new Padding(10);
            tableLayoutPanel2.RowCount = 6;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            tableLayoutPanel2.Size = new Size(279, 234);
            tableLayoutPanel2.TabIndex = 11;

            // FormRegisterBox
            AcceptButton = buttonRegister;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CancelButton = buttonContinueWork;
            ClientSize = new Size(279, 234);
            Controls.Add(tableLayoutPanel2);
            Controls.Add(flowLayoutPanel2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormRegisterBox";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "RegisterBox";
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

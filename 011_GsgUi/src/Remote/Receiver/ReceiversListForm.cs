using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote.Receiver;
using GsgUi.Common;

namespace GsgUi.Remote.Receiver
{
    /// <summary>
    /// List of receiver configurations: add, edit (with ReceiverConfigForm), delete. The list given
    /// is edited in place; on OK the caller takes it back with GetReceivers and the receiver
    /// selected in the list with CurrentSelectedReceiverConfig.
    /// </summary>
    public class ReceiversListForm : FormBase
    {
        private readonly ListBox listBox;
        private readonly Button buttonEdit;
        private readonly Button buttonDelete;
        private List<ReceiverConfig> receivers = new List<ReceiverConfig>();

        public ReceiversListForm() : base(true)
        {
            listBox = new ListBox { Name = "listBox", Dock = DockStyle.Fill, IntegralHeight = false };
            listBox.SelectedIndexChanged += (o, e) => UpdateButtonsEnableState();
            listBox.DoubleClick += OnEdit;

            var buttonAdd = CreateButton(CommonTranslation.Add(), OnAdd);
            buttonEdit = CreateButton(CommonTranslation.Edit(), OnEdit);
            buttonDelete = CreateButton(CommonTranslation.Delete(), OnDelete);
            var buttonOk = CreateButton(CommonTranslation.OK(), null);
            buttonOk.DialogResult = DialogResult.OK;
            var buttonCancel = CreateButton(CommonTranslation.Cancel(), null);
            buttonCancel.DialogResult = DialogResult.Cancel;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            buttons.Controls.AddRange(new Control[] { buttonAdd, buttonEdit, buttonDelete, buttonOk, buttonCancel });

            Controls.Add(listBox);
            Controls.Add(buttons);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Text = "Receivers";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 260);
            UpdateButtonsEnableState();
        }

        private static Button CreateButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, Width = 100 };
            if (click != null)
                button.Click += click;
            return button;
        }

        /// <summary>
        /// The receiver selected in the list, or null.
        /// </summary>
        public ReceiverConfig CurrentSelectedReceiverConfig
        {
            get { return listBox.SelectedItem as ReceiverConfig; }
        }

        public void SetReceivers(List<ReceiverConfig> list)
        {
            receivers = list ?? new List<ReceiverConfig>();
            FillList(receivers.FirstOrDefault());
        }

        public List<ReceiverConfig> GetReceivers()
        {
            return receivers;
        }

        private void FillList(ReceiverConfig selected)
        {
            listBox.Items.Clear();
            listBox.Items.AddRange(receivers.ToArray<object>());
            listBox.SelectedItem = selected;
            UpdateButtonsEnableState();
        }

        private void UpdateButtonsEnableState()
        {
            buttonEdit.Enabled = buttonDelete.Enabled = CurrentSelectedReceiverConfig != null;
        }

        /// <summary>
        /// Null when the configuration dialog is cancelled.
        /// </summary>
        private ReceiverConfig EditConfig(ReceiverConfig config)
        {
            using (var form = new ReceiverConfigForm())
            {
                if (config != null)
                    form.SetReceiverConfig(config);
                return form.ShowDialog(this) == DialogResult.OK ? form.GetReceiverConfig() : null;
            }
        }

        private void OnAdd(object sender, EventArgs e)
        {
            var config = EditConfig(null);
            if (config == null)
                return;
            receivers.Add(config);
            FillList(config);
        }

        private void OnEdit(object sender, EventArgs e)
        {
            var current = CurrentSelectedReceiverConfig;
            if (current == null)
                return;
            var config = EditConfig(current);
            if (config == null)
                return;
            receivers[receivers.IndexOf(current)] = config;
            FillList(config);
        }

        private void OnDelete(object sender, EventArgs e)
        {
            var current = CurrentSelectedReceiverConfig;
            if (current == null)
                return;
            receivers.Remove(current);
            FillList(receivers.FirstOrDefault());
        }
    }
}

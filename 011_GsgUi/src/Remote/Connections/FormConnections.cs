using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.ListViewEx;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Translation;

namespace GsgUi.Remote.Connections
{
    /// <summary>
    /// Device picker over the connection manager: lists the stored connections (and, on scan, the
    /// units found), adds, removes and tests them. OK makes the chosen row the active connection
    /// and, in multi-selection mode, stores the checked rows as the selected units; the list is
    /// then saved in the settings.
    /// </summary>
    public class FormConnections : FormBase
    {
        private readonly bool multiSelection;
        /// <summary>
        /// Only addresses of this type are listed; Undefined lists every address.
        /// </summary>
        private readonly AddressType addressType;
        private readonly IConnectionManager manager = RemoteClassFactory.GetConnectionManager();

        private ListView listView;
        private TextBox textBoxName;
        private TextBox textBoxAddress;
        private Button buttonAdd;
        private Button buttonRemove;
        private Button buttonScan;
        private Button buttonTest;
        private Button buttonOk;
        private Button buttonCancel;

        public FormConnections(bool multiSelection, AddressType addressType) : base(true)
        {
            this.multiSelection = multiSelection;
            this.addressType = addressType;

            InitializeComponent();
            FillList(false);
            UpdateButtonsEnableState();
        }

        private void InitializeComponent()
        {
            listView = new ListView
            {
                Name = "listView",
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = false,
                CheckBoxes = multiSelection
            };
            listView.Columns.Add(CommonTranslation.Name());
            listView.Columns.Add(GsgUiTranslation.ConnectionsEditAddress());
            listView.Columns.Add(CommonTranslation.Status());
            listView.SelectedIndexChanged += (o, e) => UpdateButtonsEnableState();
            listView.DoubleClick += (o, e) => buttonOk.PerformClick();

            var fields = new FieldTupleControl { Dock = DockStyle.Bottom, EmbeddedScrollsEnabled = false };
            textBoxName = fields.AddTextBox(GsgUiTranslation.ConnectionsEditName());
            textBoxName.Name = "textBoxName";
            textBoxAddress = new TextBox { Name = "textBoxAddress", Anchor = AnchorStyles.Left | AnchorStyles.Right };
            buttonAdd = new Button { Name = "buttonAdd", Text = CommonTranslation.Add(), AutoSize = true };
            fields.AddControl(GsgUiTranslation.ConnectionsEditAddress(), textBoxAddress, buttonAdd);
            textBoxAddress.TextChanged += (o, e) => UpdateButtonsEnableState();
            buttonAdd.Click += OnAdd;

            buttonRemove = CreateButton("buttonRemove", CommonTranslation.Delete(), OnRemove);
            buttonScan = CreateButton("buttonScan", CommonTranslation.Refresh(), (o, e) => FillList(true));
            buttonTest = CreateButton("buttonTest", CommonTranslation.Test(), OnTest);
            buttonOk = CreateButton("buttonOk", multiSelection ? CommonTranslation.OK() : GsgUiTranslation.ConnectionsConnect(), OnOk);
            buttonCancel = CreateButton("buttonCancel", CommonTranslation.Cancel(), null);
            buttonCancel.DialogResult = DialogResult.Cancel;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            buttons.Controls.AddRange(new Control[] { buttonRemove, buttonScan, buttonTest, buttonOk, buttonCancel });

            Controls.Add(listView);
            Controls.Add(buttons);
            Controls.Add(fields);

            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Text = GsgUiTranslation.TitleConnections();
            Icon = Properties.Resources.icoConnections;
            ClientSize = new Size(620, 360);
            StartPosition = FormStartPosition.CenterParent;
            Shown += OnShown;
            ListViewSizer.ResizeColumns(listView, new[] { 150, -1, 180 });
        }

        private static Button CreateButton(string name, string text, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Width = 100 };
            if (click != null)
                button.Click += click;
            return button;
        }

        private void OnShown(object sender, EventArgs e)
        {
            // Without VISA no unit can be reached; the list is still shown for editing.
            if (!manager.IsVisaInstalled())
                MsgBox.Error(this, GsgUiTranslation.ErrVisaSetup());
        }

        /// <summary>
        /// Stored connections first, then (on scan) the units found that are not stored yet.
        /// </summary>
        private void FillList(bool scan)
        {
            Cursor = Cursors.WaitCursor;
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (var info in manager.GetList(scan))
            {
                if (addressType != AddressType.Undefined && ConnectionInfo.GetAddressType(info.GetAddress()) != addressType)
                    continue;
                var item = new ListViewItem(new[] { info.GetName(), info.GetAddress(), GsgUiTranslation.ConnectionsStateUnknown() })
                {
                    Tag = info,
                    Checked = multiSelection && manager.IsSelected(info.GetAddress())
                };
                listView.Items.Add(item);
                if (manager.IsActive(info.GetAddress()))
                    item.Selected = true;
            }
            listView.EndUpdate();
            Cursor = Cursors.Default;
            UpdateButtonsEnableState();
        }

        private ListViewItem GetSelectedItem()
        {
            return listView.SelectedItems.Count > 0 ? listView.SelectedItems[0] : null;
        }

        private void UpdateButtonsEnableState()
        {
            bool hasSelection = GetSelectedItem() != null;
            buttonAdd.Enabled = textBoxAddress.Text.Trim().Length > 0;
            buttonRemove.Enabled = hasSelection;
            buttonTest.Enabled = hasSelection;
            // Several units may be chosen by their check boxes alone.
            buttonOk.Enabled = hasSelection || multiSelection;
        }

        private void OnAdd(object sender, EventArgs e)
        {
            string address = ConnectionInfo.FormatAddress(textBoxAddress.Text, false);
            if (address.Length == 0)
                return;

            manager.Add(new ConnectionInfo(textBoxName.Text.Trim(), address));
            textBoxName.Text = textBoxAddress.Text = string.Empty;
            FillList(false);

            // The added row (or the stored one of the same address) becomes the selection.
            var item = listView.Items.Cast<ListViewItem>().FirstOrDefault(i => ((ConnectionInfo)i.Tag).GetAddress() == address);
            if (item != null)
            {
                item.Selected = true;
                item.Checked = multiSelection;
                item.EnsureVisible();
            }
        }

        private void OnRemove(object sender, EventArgs e)
        {
            var item = GetSelectedItem();
            if (item == null)
                return;

            manager.Remove((ConnectionInfo)item.Tag);
            listView.Items.Remove(item);
            UpdateButtonsEnableState();
        }

        /// <summary>
        /// Connects to the unit of the selected row and shows its identity, or "not available".
        /// </summary>
        private void OnTest(object sender, EventArgs e)
        {
            var item = GetSelectedItem();
            if (item == null)
                return;

            var device = RemoteClassFactory.CreateDevice();
            Cursor = Cursors.WaitCursor;
            try
            {
                device.Connect(((ConnectionInfo)item.Tag).GetAddress(), AppSettings.Remote.ConnectionTimeOut.Value);
                item.SubItems[2].Text = device.Version.IdnResult;
            }
            catch (Exception ex)
            {
                item.SubItems[2].Text = GsgUiTranslation.ConnectionsStateNotAvailable();
                MsgBox.Error(this, ex, GsgUiTranslation.ConnectionsTestFailed());
            }
            finally
            {
                device.Disconnect();
                Cursor = Cursors.Default;
            }
        }

        private void OnOk(object sender, EventArgs e)
        {
            var chosen = GetSelectedItem();
            if (chosen == null && !multiSelection)
                return;

            // Units found by a scan are stored once they are chosen.
            var items = listView.Items.Cast<ListViewItem>().ToList();
            foreach (var item in items.Where(i => i == chosen || (multiSelection && i.Checked)))
                manager.Add((ConnectionInfo)item.Tag);

            if (multiSelection)
            {
                foreach (var item in items)
                    manager.Select(((ConnectionInfo)item.Tag).GetAddress(), item.Checked);
            }
            if (chosen != null)
                manager.SetActiveConnection(((ConnectionInfo)chosen.Tag).GetAddress());
            manager.SyncSelectedAndActiveItems();

            AppSettings.Remote.Connections.Value = manager.Serialize();
            DialogResult = DialogResult.OK;
        }
    }
}

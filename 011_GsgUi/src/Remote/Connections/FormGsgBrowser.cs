using System;
using System.Drawing;
using System.Windows.Forms;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using GsgUi.Common;
using GsgUi.Translation;

namespace GsgUi.Remote.Connections
{
    /// <summary>
    /// The unit's own web interface, shown in a browser at the host of the active connection, with
    /// back, forward, home and refresh.
    /// </summary>
    public class FormGsgBrowser : FormBase
    {
        private readonly WebBrowser browser;
        private readonly ToolStripButton buttonBack;
        private readonly ToolStripButton buttonForward;
        private readonly ToolStripButton buttonHome;
        private readonly ToolStripButton buttonRefresh;
        private readonly ToolStripButton buttonConnections;
        /// <summary>
        /// Start page of the unit; null while no network unit is chosen.
        /// </summary>
        private Uri homeUri;

        public FormGsgBrowser() : base(true)
        {
            browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            browser.Navigated += (o, e) => UpdateButtonsEnableState();

            buttonBack = new ToolStripButton("<") { ToolTipText = "Back" };
            buttonForward = new ToolStripButton(">") { ToolTipText = "Forward" };
            buttonHome = new ToolStripButton("Home");
            buttonRefresh = new ToolStripButton(Properties.Resources.icoRefresh.ToBitmap()) { ToolTipText = "Refresh" };
            buttonConnections = new ToolStripButton(Properties.Resources.icoConnections.ToBitmap()) { ToolTipText = GsgUiTranslation.TitleConnections() };
            buttonBack.Click += (o, e) => browser.GoBack();
            buttonForward.Click += (o, e) => browser.GoForward();
            buttonHome.Click += (o, e) => GoHome();
            buttonRefresh.Click += (o, e) => browser.Refresh();
            buttonConnections.Click += (o, e) => SelectUnit(true);

            var toolStrip = new ToolStrip();
            toolStrip.Items.AddRange(new ToolStripItem[] { buttonBack, buttonForward, buttonHome, buttonRefresh, new ToolStripSeparator(), buttonConnections });

            Controls.Add(browser);
            Controls.Add(toolStrip);
            Text = GsgUiTranslation.GsgBrowser();
            ClientSize = new Size(900, 650);
            Shown += (o, e) => SelectUnit(false);
            UpdateButtonsEnableState();
        }

        /// <summary>
        /// Takes the active connection, after the connections dialog when asked to, and opens its
        /// start page.
        /// </summary>
        private void SelectUnit(bool showDialog)
        {
            var manager = RemoteClassFactory.GetConnectionManager();
            if (showDialog)
            {
                using (var dlg = new FormConnections(false, AddressType.Undefined))
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;
                }
            }

            var connection = manager.GetActiveConnection();
            homeUri = connection != null ? GetHomeUri(connection.GetAddress()) : null;
            Text = homeUri != null ? string.Format("{0}: {1}", GsgUiTranslation.GsgBrowser(), connection.GetAddress()) : GsgUiTranslation.GsgBrowser();
            GoHome();
        }

        /// <summary>
        /// "TCPIP0::10.0.0.5::INSTR", "RAW::10.0.0.5" and "10.0.0.5" give http://10.0.0.5/; a USB or
        /// GPIB unit has no web interface and gives null.
        /// </summary>
        private static Uri GetHomeUri(string address)
        {
            string remote;
            var type = ConnectionInfo.GetAddressPath(address, out remote);
            if (type != AddressType.Tcp && type != AddressType.Raw)
                return null;

            // "host::port::SOCKET" keeps only the host.
            int sep = remote.IndexOf("::", StringComparison.Ordinal);
            string host = sep < 0 ? remote : remote.Substring(0, sep);
            Uri uri;
            return Uri.TryCreate("http://" + host + "/", UriKind.Absolute, out uri) ? uri : null;
        }

        private void GoHome()
        {
            if (homeUri != null)
                browser.Navigate(homeUri);
            UpdateButtonsEnableState();
        }

        private void UpdateButtonsEnableState()
        {
            buttonBack.Enabled = browser.CanGoBack;
            buttonForward.Enabled = browser.CanGoForward;
            buttonHome.Enabled = buttonRefresh.Enabled = homeUri != null;
        }
    }
}

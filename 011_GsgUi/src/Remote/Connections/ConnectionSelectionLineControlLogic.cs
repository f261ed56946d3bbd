/*
 * Pairs a text box and browse button for choosing a remote connection address. The button opens a
 * connections dialog and takes the active connection's address, while typed text is matched
 * against known connection addresses. ConnectionString exposes the selected object as a string.
 */
using TalriTiaAppControls.Controls;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GsgUi.Remote.Connections
{
    public class ConnectionSelectionLineControlLogic : AbstractSelectionLineLogic
    {
        public string ConnectionString
        {
            get
            {
                // The cast expects a string or null, which are the only values the two overrides
                // below return.
                return (string)SelectedObj;
            }
        }

        public ConnectionSelectionLineControlLogic(TextBox connectionTextBox, Button connectionSelectionButton)
            : base(connectionTextBox, connectionSelectionButton)
        { }

        public static ConnectionSelectionLineControlLogic CreateInFieldTupleControl(FieldTupleControl control, string label)
        {
            TextBox textBox = CreateDefaultTextBox();
            Button button = CreateDefaultButton(Properties.Resources.connectionImage);
            control.AddControl(label, textBox, button);
            return new ConnectionSelectionLineControlLogic(textBox, button);
        }

        protected override object ProcessBrowseButton()
        {
            var connectionForm = new FormConnections(false, AddressType.Undefined);
            if (connectionForm.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            // After OK, the address comes from the manager's active connection, not from the
            // dialog. A missing active connection gives no selection.
            ConnectionInfo conn = RemoteClassFactory.GetConnectionManager().GetActiveConnection();
            if (conn == null)
            {
                return null;
            }
            return conn.GetAddress();
        }

        protected override object GetObjectByText(string text)
        {
            // Trimming lets " host " match the address "host". The comparison that follows is
            // case-sensitive.
            text = text.Trim();
            List<ConnectionInfo> conns = RemoteClassFactory.GetConnectionManager().GetList(false);
            ConnectionInfo info = conns.FirstOrDefault(conn => String.Equals(conn.GetAddress(),text,StringComparison.InvariantCulture));
            if (info == null)
            {
                return null;
            }
            return info.GetAddress();
        }
    }
}

/*
 * Lets the user pick a serial port from a combo box, edit that port's line settings, and see those
 * settings as text. ComPortSelectionLogic fills the combo from the ports the system reports,
 * sorted by name length and then by name. It can also keep a typed-in port that is absent as a
 * marked ghost entry until that port appears. Per-port settings live in a
 * ComPortSettingsCollection, by default one static collection shared by every instance built
 * without its own. The config button edits the selected port's settings in a dialog, and tooltips
 * show them through the ComPortSettingsExtensions formatters.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Translation;
using TalriTiaAppUtilities.ComPort;
using GsgUi.Properties;

namespace GsgUi.Remote.Common
{
    public static class ComPortSettingsExtensions
    {
        /// <summary>
        /// Compact form: baud, a space, data bits, the parity letter, stop bits, then the handshake
        /// name after a space when there is one. E.g. 9600 baud, 8 data bits, Parity.None,
        /// StopBits.One and no flow control give "9600 8N1".
        /// </summary>
        public static string ToShortString(this ComPortSettings s)
        {
            string result = "";
            result += ((int)s.BaudRate).ToString();
            result += " ";
            result += ((int)s.DataBits).ToString();
            // Takes only the first character of the enum name: None gives N, Odd O, Even E, Mark
            // M, Space S.
            result = result + s.Parity.ToString()[0];
            result = result + StopBitsToString(s.StopBits);
            string flow = HandshakeToStringNonTranslated(
                ComPortSettings.ConvertFlowControlType(s.FlowControl));
            // The separator is added only for a non-empty handshake name, so no flow control
            // leaves no trailing space.
            if (!string.IsNullOrEmpty(flow))
                result += " ";
            result += flow;
            return result;
        }

        /// <summary>
        /// Multi-line translated form used for tooltips: one "label: value" line per setting, with
        /// flow control last and no trailing newline.
        /// </summary>
        public static string ToLongString(this ComPortSettings s)
        {
            string result = "";
            result = result + AppControlsTranslation.ComPortBaudRate() + ": ";
            result += ((int)s.BaudRate).ToString();
            result += Environment.NewLine;
            result = result + AppControlsTranslation.ComPortDataBits() + ": ";
            result += ((int)s.DataBits).ToString();
            result += Environment.NewLine;

            result = result + AppControlsTranslation.ComPortParity() + ": ";
            switch (s.Parity)
            {
                case System.IO.Ports.Parity.Odd:
                    result += AppControlsTranslation.ComPortParityOdd();
                    break;
                case System.IO.Ports.Parity.Even:
                    result += AppControlsTranslation.ComPortParityEven();
                    break;
                case System.IO.Ports.Parity.Mark:
                    result += AppControlsTranslation.ComPortParityMark();
                    break;
                case System.IO.Ports.Parity.Space:
                    result += AppControlsTranslation.ComPortParitySpace();
                    break;
                // None and any unlisted value both show the translated None text.
                case System.IO.Ports.Parity.None:
                default:
                    result += AppControlsTranslation.ComPortParityNone();
                    break;
            }


            result += Environment.NewLine;
            result = result + AppControlsTranslation.ComPortStopBits() + ": ";
            result += StopBitsToString(s.StopBits);
            result += Environment.NewLine;
            result = result + AppControlsTranslation.ComPortFlowControl() + ": ";
            string flow = HandshakeToStringTranslated(ComPortSettings.ConvertFlowControlType(s.FlowControl));
            if (!string.IsNullOrEmpty(flow))
                result += " ";
            result += flow;
            return result;
        }

        /// <summary>
        /// Fixed untranslated abbreviations for the short form; None and unknown values give an
        /// empty string, so ToShortString appends nothing.
        /// </summary>
        private static string HandshakeToStringNonTranslated(Handshake hs)
        {
            switch (hs)
            {
                case Handshake.None:
                    return string.Empty;
                case Handshake.XOnXOff:
                    return "XON/XOFF";
                case Handshake.RequestToSend:
                    return "RTS";
                case Handshake.RequestToSendXOnXOff:
                    return "XON/XOFF+RTS";

            }
            return string.Empty;
        }

        /// <summary>
        /// Translated counterpart for the long form; unlike the short form, no flow control still
        /// produces an explicit None text.
        /// </summary>
        private static string HandshakeToStringTranslated(Handshake hs)
        {
            switch (hs)
            {
                case Handshake.XOnXOff:
                    return AppControlsTranslation.ComPortFlowControlSoftware();
                case Handshake.RequestToSend:
                    return AppControlsTranslation.ComPortFlowControlHardware();
                case Handshake.RequestToSendXOnXOff:
                    return AppControlsTranslation.ComPortFlowControlHardwareAndSoftware();
            }
            return AppControlsTranslation.ComPortFlowControlNone();
        }

        /// <summary>
        /// Writes stop bits as numbers; values outside the four cases fall back to "0".
        /// </summary>
        private static string StopBitsToString(StopBits stopBits)
        {
            switch (stopBits)
            {
                case StopBits.None:
                    return "0";
                case StopBits.One:
                    return "1";
                case StopBits.Two:
                    return "2";
                case StopBits.OnePointFive:
                    return "1.5";
            }
            return "0";
        }
    }
    public class ComPortSelectionLogic : AbstractComboSelectionLogic
    {
        /// <summary>
        /// While false, text that matches no listed port is never turned into a new item.
        /// </summary>
        public bool AllowSelectionOfNonExistingPort { get; set; }

        private ComPortSettingsCollection comPortSettingsCollection;
        /// <summary>
        /// Shared by every instance constructed without its own collection, so settings saved
        /// through one such selector are seen by the others.
        /// </summary>
        private static ComPortSettingsCollection globalSettings;
        public static ComPortSettingsCollection GlobalSettings { get { return globalSettings; } }
        static ComPortSelectionLogic() { globalSettings = new ComPortSettingsCollection(); }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Win32 message that sets the grey hint text a combo box shows while nothing is selected.
        /// </summary>
        private const int CB_SETCUEBANNER = 0x1703;

        /// <summary>
        /// Typed-in port that the system does not currently report; GetComboItems keeps listing it
        /// until a real port with that name appears.
        /// </summary>
        private ComboItem ghostPort;
        public ComPortSettingsCollection SettingsCollection { get { return comPortSettingsCollection; } set { comPortSettingsCollection = value; } }
        public ComPortSettings CurrentSettings { get { return CurrentComPortSelection.Settings; } }
        /// <summary>
        /// Null when nothing is selected or the collection has no settings for the selected port;
        /// CurrentSettings reads Settings from this result directly.
        /// </summary>
        public ComPortConnectionParams CurrentComPortSelection
        {
            get
            {
                var port = (ComboItem)CurrentSelectedItem;
                var settings = port != null ? comPortSettingsCollection.GetPortSettings(port.Port) : null;
                return port != null && settings != null ? new ComPortConnectionParams(port.Port, settings) : null;
            }
        }

        public static ComPortSelectionLogic CreateInFieldTupleControl(FieldTupleControl control, string label, ComPortSettingsCollection settingsCollection = null)
        {
            var tcCombo = new ComboBox();
            tcCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            Button configBtn = CreateDefaultButton(Resources.icoAppSettings.ToBitmap());
            control.AddControl(label, tcCombo, configBtn);
            return new ComPortSelectionLogic(tcCombo, configBtn, settingsCollection);
        }

        public ComPortSelectionLogic(ComboBox combo, Button configButton,
            ComPortSettingsCollection settingsCollection = null)
            : base(combo, configButton)
        {

            comPortSettingsCollection = settingsCollection ?? globalSettings;
            // The message needs a window handle, so it is sent on handle creation, which also
            // re-applies the hint if the handle is recreated. The unmanaged copy of the label is
            // freed only after SendMessage has returned.
            combo.HandleCreated += (o, e) =>
            {
                string label = AppControlsTranslation.PleaseSelectSerialPort();
                IntPtr ptr = Marshal.StringToHGlobalUni(label);
                try { SendMessage(combo.Handle, CB_SETCUEBANNER, IntPtr.Zero, ptr); }
                // Without user32 (Mono on Linux) the combo simply has no hint.
                catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { }
                finally { Marshal.FreeHGlobal(ptr); }
            };
            // Item order comes from the comparison in GetComboItems, not from the combo's own
            // alphabetical sorting.
            combo.Sorted = false;
            UpdateComboItemsList();

        }

        public bool TrySetAsCurrent(string comPortName)
        {
            // Null or empty names are rejected before the base lookup by text.
            if (string.IsNullOrEmpty(comPortName)) return false;
            return TrySetAsCurrentItemByText(comPortName);
        }

        /// <summary>
        /// Port alone is the identity: Equals, GetHashCode and CompareTo ignore Comment, so a ghost
        /// entry and a real entry with the same name compare equal.
        /// </summary>
        private class ComboItem : IComparable<ComboItem>
        {
            public readonly string Port;
            public readonly string Comment;
            public ComboItem(string comPort, string comment = null)
            {
                Port = comPort;
                Comment = comment;
            }
            /// <summary>
            /// A ghost COM7 displays as COM7 followed by the not-connected mark in parentheses;
            /// plain ports show only the name.
            /// </summary>
            public override string ToString() { return Port + (string.IsNullOrEmpty(Comment) ? "" : string.Format(" ({0})", Comment)); }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(obj, this)) return true;
                var cmObj = obj as ComboItem;
                if (ReferenceEquals(cmObj, null)) return false;
                return Port == cmObj.Port;
            }
            public override int GetHashCode() { return Port.GetHashCode(); }
            public int CompareTo(ComboItem obj)
            {
                return this.Port.CompareTo(obj.Port);
            }
        }


        /// <summary>
        /// Handles text that matches no item: it is stored as ghostPort so that later list
        /// refreshes keep offering it.
        /// </summary>
        protected override bool AddAutoItemFromText(string text, out object createdItem)
        {
            if (!AllowSelectionOfNonExistingPort || string.IsNullOrEmpty(text))
            {
                createdItem = null;
                return false;
            }
            ghostPort = new ComboItem(text, comment: AppControlsTranslation.ComPortNotConnectedMark());
            createdItem = ghostPort;
            return true;
        }

        /// <summary>
        /// Returns the bare port name without the comment, so a ghost item matches text such as
        /// COM7 rather than its display form.
        /// </summary>
        protected override string GetItemAsText(object item)
        {
            if (item == null) return null;
            return ((ComboItem)item).Port;
        }

        protected override ToolTip CreateToolTip()
        {
            // Tooltips stay visible for 15 seconds so the multi-line settings text can be read.
            return new ToolTip { AutoPopDelay = 15000 };
        }

        /// <summary>
        /// A port-name line followed by ToLongString; ports with no stored settings get no tooltip.
        /// </summary>
        protected override string GetToolTipForItem(object item)
        {
            var comboItem = item as ComboItem;
            if (comboItem == null) return null;

            var settings = comPortSettingsCollection.GetPortSettings(comboItem.Port);
            if (settings != null)
            {
                var sb = new StringBuilder();
                sb.AppendLine(string.Format("{0}: ", comboItem.Port));
                sb.AppendLine(settings.ToLongString());
                return sb.ToString();
            }
            return null;
        }

        protected override IEnumerable<object> GetComboItems()
        {
            var found = false;
            string[] ports = SerialPort.GetPortNames();
            var items = new List<ComboItem>();
            foreach (var p in ports)
            {
                // Once the system reports the ghost's name, the ghost is dropped and only the
                // plain entry remains.
                if (ghostPort != null && ghostPort.Port == p)
                    found = true;
                items.Add(new ComboItem(p));
            }
            if (found) ghostPort = null;
            if (ghostPort != null && !found) items.Add(ghostPort);
            // Shorter names come first, then case-insensitive order within a length, so COM10,
            // com3 and COM2 sort as COM2, com3, COM10.
            Comparison<ComboItem> comparison = (a, b) =>
            {
                if (a.Port.Length == b.Port.Length)
                    return string.Compare(a.Port, b.Port, StringComparison.InvariantCultureIgnoreCase);
                return a.Port.Length - b.Port.Length > 0 ? 1 : -1;
            };
            items.Sort(comparison);
            return items;
        }

        protected override void ShowConfigDialog()
        {
            // Does nothing unless a port is selected and has stored settings.
            var cp = CurrentComPortSelection;
            if (cp == null) return;

            using (var dlg = new ComPortSettingsDialog(cp.Port, cp.Settings))
                if (dlg.ShowDialog(combo) == DialogResult.OK)
                {
                    comPortSettingsCollection.SetPortSettings(cp.Port, dlg.GetComPortSettings());
                    NotifyConfigChanged();
                }
        }
    }
}

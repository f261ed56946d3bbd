using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Translation;
using TalriTiaAppUtilities.ComPort;
using TalriTiaAppUtilities.Translation;
using GsgUi.Common;
using GsgUi.Translation;

namespace GsgUi.Remote.Common
{
    /// <summary>
    /// Edits the settings of one serial port: baud rate, data bits, parity, stop bits and flow
    /// control. The settings given are not changed; GetComPortSettings returns the edited copy.
    /// </summary>
    public class ComPortSettingsDialog : FormBase
    {
        /// <summary>
        /// Combo item with a display text for an enum value.
        /// </summary>
        private class Item
        {
            public readonly object Value;
            private readonly string text;

            public Item(object value, string text)
            {
                Value = value;
                this.text = text;
            }

            public override string ToString()
            {
                return text;
            }
        }

        private readonly ComPortSettings settings;
        private readonly ComboBox comboBaudRate;
        private readonly ComboBox comboDataBits;
        private readonly ComboBox comboParity;
        private readonly ComboBox comboStopBits;
        private readonly ComboBox comboFlowControl;

        public ComPortSettingsDialog(string port, ComPortSettings settings) : base(true)
        {
            this.settings = settings != null ? settings.Clone() : new ComPortSettings();

            var fields = new FieldTupleControl { Dock = DockStyle.Fill };
            comboBaudRate = AddCombo(fields, AppControlsTranslation.ComPortBaudRate(),
                Enum.GetValues(typeof(BaudRateValue)).Cast<BaudRateValue>().Select(v => new Item(v, ((int)v).ToString())), this.settings.BaudRate);
            comboDataBits = AddCombo(fields, AppControlsTranslation.ComPortDataBits(),
                Enum.GetValues(typeof(DataBitsNumber)).Cast<DataBitsNumber>().Select(v => new Item(v, ((int)v).ToString())), this.settings.DataBits);
            comboParity = AddCombo(fields, AppControlsTranslation.ComPortParity(), new[]
            {
                new Item(Parity.None, AppControlsTranslation.ComPortParityNone()),
                new Item(Parity.Odd, AppControlsTranslation.ComPortParityOdd()),
                new Item(Parity.Even, AppControlsTranslation.ComPortParityEven()),
                new Item(Parity.Mark, AppControlsTranslation.ComPortParityMark()),
                new Item(Parity.Space, AppControlsTranslation.ComPortParitySpace()),
            }, this.settings.Parity);
            comboStopBits = AddCombo(fields, AppControlsTranslation.ComPortStopBits(), new[]
            {
                new Item(StopBits.One, "1"),
                new Item(StopBits.OnePointFive, "1.5"),
                new Item(StopBits.Two, "2"),
            }, this.settings.StopBits);
            comboFlowControl = AddCombo(fields, AppControlsTranslation.ComPortFlowControl(), new[]
            {
                new Item(FlowControlType.None, AppControlsTranslation.ComPortFlowControlNone()),
                new Item(FlowControlType.Hardware, AppControlsTranslation.ComPortFlowControlHardware()),
                new Item(FlowControlType.Software, AppControlsTranslation.ComPortFlowControlSoftware()),
                new Item(FlowControlType.HardwareAndSoftware, AppControlsTranslation.ComPortFlowControlHardwareAndSoftware()),
            }, this.settings.FlowControl);

            var buttonOk = new Button { Text = CommonTranslation.OK(), DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = CommonTranslation.Cancel(), DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOk });

            Controls.Add(fields);
            Controls.Add(buttons);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Text = string.Format("{0}: {1}", GsgUiTranslation.ComPortSettingsDialog(), port);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 210);
        }

        /// <summary>
        /// A value missing from the list (e.g. a non-standard baud rate read from the settings) is
        /// added to it, so it is kept unless changed.
        /// </summary>
        private static ComboBox AddCombo(FieldTupleControl fields, string label, IEnumerable<Item> items, object current)
        {
            var combo = fields.AddComboBox(label);
            combo.Items.AddRange(items.ToArray<object>());
            var selected = combo.Items.Cast<Item>().FirstOrDefault(i => i.Value.Equals(current));
            if (selected == null)
            {
                selected = new Item(current, Convert.ToInt32(current).ToString());
                combo.Items.Add(selected);
            }
            combo.SelectedItem = selected;
            return combo;
        }

        private static T GetValue<T>(ComboBox combo)
        {
            return (T)((Item)combo.SelectedItem).Value;
        }

        public ComPortSettings GetComPortSettings()
        {
            var result = settings.Clone();
            result.BaudRate = GetValue<BaudRateValue>(comboBaudRate);
            result.DataBits = GetValue<DataBitsNumber>(comboDataBits);
            result.Parity = GetValue<Parity>(comboParity);
            result.StopBits = GetValue<StopBits>(comboStopBits);
            result.FlowControl = GetValue<FlowControlType>(comboFlowControl);
            return result;
        }
    }
}

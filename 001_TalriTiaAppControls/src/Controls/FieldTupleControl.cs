using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppUtilities.Units;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Lays out input fields in rows of three columns: label, control and an optional button.
    /// Titles, check boxes and separators span the row; PushIndent/PopIndent shift the first
    /// column of the rows added in between. Input controls made by the Add methods are announced
    /// through ChangableControlAdded, so a configurator can watch their changes.
    /// </summary>
    public class FieldTupleControl : UserControl
    {
        private const int ColumnCount = 3;

        private readonly TableLayoutPanel table;
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// The controls of each row, under each of them.
        /// </summary>
        private readonly Dictionary<Control, Control[]> rows = new Dictionary<Control, Control[]>();
        /// <summary>
        /// Indent level of the control in the first cell of each row.
        /// </summary>
        private readonly Dictionary<Control, int> indents = new Dictionary<Control, int>();
        private int indentLevel;
        private int indentWidth = 20;

        /// <summary>
        /// Raised for each input control added, before its value is set by the caller.
        /// </summary>
        public event EventHandler<ChangableControlAddedEventArgs> ChangableControlAdded;

        public FieldTupleControl()
        {
            table = new TableLayoutPanel
            {
                ColumnCount = ColumnCount,
                RowCount = 0,
                Dock = DockStyle.Top,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            Controls.Add(table);
            AutoScroll = true;
        }

        /// <summary>
        /// True (the default): the control scrolls its rows itself. False: it grows to fit its
        /// rows and leaves scrolling to its container.
        /// </summary>
        public bool EmbeddedScrollsEnabled
        {
            get { return AutoScroll; }
            set
            {
                AutoScroll = value;
                AutoSize = !value;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }
        }

        /// <summary>
        /// The size of the rows: the table's preferred size and the padding. Mono leaves the width
        /// of a control docked at the top out of its container's preferred size, and its table
        /// fills any width proposed, so none is passed on.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return table.GetPreferredSize(Size.Empty) + Padding.Size;
        }

        /// <summary>
        /// Fixed widths of the label and control columns and of one indent step, applied to the
        /// rows already added too.
        /// </summary>
        public void SetCustomColumnSizes(int widthLabel, int widthColumn, int widthIndent)
        {
            table.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, widthLabel);
            table.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, widthColumn);
            indentWidth = widthIndent;
            foreach (var pair in indents)
            {
                ApplyIndent(pair.Key, pair.Value);
            }
        }

        public void PushIndent()
        {
            indentLevel++;
        }

        public void PopIndent()
        {
            indentLevel--;
        }

        /// <summary>
        /// Shows or hides the whole row that holds the control.
        /// </summary>
        public void SetControlRowVisible(Control control, bool visible)
        {
            foreach (var rowControl in rows[control])
            {
                rowControl.Visible = visible;
            }
        }

        /// <summary>
        /// Small button that opens the menu under itself.
        /// </summary>
        public static Button CreateMenuButton(ContextMenuStrip menu)
        {
            var button = new Button { Text = "...", Size = new Size(28, 23), Anchor = AnchorStyles.None, UseVisualStyleBackColor = true };
            button.Click += (sender, e) => menu.Show(button, new Point(0, button.Height));
            return button;
        }

        /// <summary>
        /// Bold title row, with a menu button at its end when a menu is given.
        /// </summary>
        public void AddTitle(string title, ContextMenuStrip menu = null)
        {
            var label = new Label { Text = title, AutoSize = true, Anchor = AnchorStyles.Left, Font = new Font(Font, FontStyle.Bold) };
            AddRow(label, 2, menu != null ? CreateMenuButton(menu) : null);
        }

        /// <summary>
        /// Bold check box row that heads the options under it.
        /// </summary>
        public CheckBox AddTitleCheckBox(string label)
        {
            var checkBox = new CheckBox { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Font = new Font(Font, FontStyle.Bold) };
            AddRow(checkBox, 2, null);
            NotifyChangable(checkBox, handler => checkBox.CheckedChanged += handler);
            return checkBox;
        }

        public CheckBox AddCheckBox(string label)
        {
            var checkBox = new CheckBox { Text = label, AutoSize = true, Anchor = AnchorStyles.Left };
            AddRow(checkBox, 2, null);
            NotifyChangable(checkBox, handler => checkBox.CheckedChanged += handler);
            return checkBox;
        }

        /// <summary>
        /// Horizontal line over the whole row.
        /// </summary>
        public void AddSeparator()
        {
            var line = new Label { AutoSize = false, Height = 2, BorderStyle = BorderStyle.Fixed3D, Anchor = AnchorStyles.Left | AnchorStyles.Right, Margin = new Padding(3, 8, 3, 8) };
            AddRow(line, ColumnCount, null);
        }

        /// <summary>
        /// Numeric field configured from the value description (range, precision, default); with
        /// addUnitsToLabel the units are appended to the label, with changable the field is
        /// announced through ChangableControlAdded.
        /// </summary>
        public NumericCtrl AddNumeric(string label, ValueDescription valueDesc, bool addUnitsToLabel = false, bool changable = false)
        {
            var ctrl = new NumericCtrl { Anchor = AnchorStyles.Left | AnchorStyles.Right };
            UnitsDisplayUtils.ConfigureNumericControl(ctrl, valueDesc, toolTip);
            AddControl(addUnitsToLabel ? label.CombineWithUnits(valueDesc.UnitsOfMeasure) : label, ctrl, null);
            if (changable)
            {
                NotifyChangable(ctrl, handler => ctrl.ValueChanged += handler);
            }
            return ctrl;
        }

        public NumericCtrl AddNumeric(string label, double value, double min, double max, int decimalPlaces)
        {
            var ctrl = new NumericCtrl { Anchor = AnchorStyles.Left | AnchorStyles.Right, DecimalPlaces = decimalPlaces };
            ctrl.SetDoubleRange(min, max);
            ctrl.DoubleValue = value;
            AddControl(label, ctrl, null);
            return ctrl;
        }

        public TimeSpanCtrl AddTimeSpan(string label, TimeSpan defaultValue, TimeSpan? minValue = null, TimeSpan? maxValue = null, bool changable = false)
        {
            var ctrl = new TimeSpanCtrl { Anchor = AnchorStyles.Left | AnchorStyles.Right, MinInterval = minValue, MaxInterval = maxValue };
            ctrl.Interval = defaultValue;
            return AddTimeSpanCtrl(label, ctrl, changable);
        }

        /// <summary>
        /// Time field whose range and default come from the value description, read as seconds.
        /// </summary>
        public TimeSpanCtrl AddTimeSpan(string label, ValueDescription valueDesc, bool changable = false)
        {
            var ctrl = new TimeSpanCtrl { Anchor = AnchorStyles.Left | AnchorStyles.Right };
            UnitsDisplayUtils.ConfigureTimeSpanControl(ctrl, valueDesc, toolTip);
            return AddTimeSpanCtrl(label, ctrl, changable);
        }

        private TimeSpanCtrl AddTimeSpanCtrl(string label, TimeSpanCtrl ctrl, bool changable)
        {
            AddControl(label, ctrl, null);
            if (changable)
            {
                NotifyChangable(ctrl, handler => ctrl.IntervalChanged += handler);
            }
            return ctrl;
        }

        public TextBox AddTextBox(string label, bool readOnly = false)
        {
            return AddTextBox<TextBox>(label, readOnly);
        }

        public T AddTextBox<T>(string label, bool readOnly = false) where T : TextBoxBase, new()
        {
            var ctrl = new T { Anchor = AnchorStyles.Left | AnchorStyles.Right, ReadOnly = readOnly };
            AddControl(label, ctrl, null);
            NotifyChangable(ctrl, handler => ctrl.TextChanged += handler);
            return ctrl;
        }

        public IpAddressCtrl AddIpAddressControl(string label, bool readOnly)
        {
            return AddTextBox<IpAddressCtrl>(label, readOnly);
        }

        /// <summary>
        /// Drop-down list; set DropDownStyle to let the user type too.
        /// </summary>
        public ComboBox AddComboBox(string label)
        {
            return AddComboBox<ComboBox>(label);
        }

        public T AddComboBox<T>(string label) where T : ComboBox, new()
        {
            var ctrl = new T { Anchor = AnchorStyles.Left | AnchorStyles.Right, DropDownStyle = ComboBoxStyle.DropDownList };
            AddControl(label, ctrl, null);
            NotifyChangable(ctrl, handler => ctrl.SelectedIndexChanged += handler);
            return ctrl;
        }

        /// <summary>
        /// Row of a label (none when null), the control and an optional button after it. The
        /// control keeps its own anchoring.
        /// </summary>
        public void AddControl(string label, Control ctrl, Control button = null)
        {
            var labelControl = label != null ? new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left } : null;
            AddRow(new[] { labelControl, ctrl, button });
        }

        /// <summary>
        /// Controls placed in the row's cells from the first on; null leaves a cell empty. A single
        /// control spans the whole row.
        /// </summary>
        public void AddControls(params Control[] controls)
        {
            if (controls.Length == 1)
            {
                AddRow(controls[0], ColumnCount, null);
            }
            else
            {
                AddRow(controls);
            }
        }

        /// <summary>
        /// Row with one control spanning the given number of columns, and an optional control in
        /// the last column.
        /// </summary>
        private void AddRow(Control control, int columnSpan, Control last)
        {
            int row = NewRow();
            table.Controls.Add(control, 0, row);
            table.SetColumnSpan(control, columnSpan);
            if (last != null)
            {
                table.Controls.Add(last, ColumnCount - 1, row);
            }
            RegisterRow(new[] { control, last });
        }

        private void AddRow(Control[] cells)
        {
            int row = NewRow();
            for (int column = 0; column < cells.Length && column < ColumnCount; column++)
            {
                if (cells[column] != null)
                {
                    table.Controls.Add(cells[column], column, row);
                }
            }
            RegisterRow(cells);
        }

        private int NewRow()
        {
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            return table.RowCount++;
        }

        private void RegisterRow(Control[] cells)
        {
            var rowControls = cells.Where(c => c != null).ToArray();
            foreach (var control in rowControls)
            {
                rows[control] = rowControls;
            }
            // Only a control in the first cell is indented.
            var first = cells.Length > 0 ? cells[0] : null;
            if (first != null)
            {
                indents[first] = indentLevel;
                ApplyIndent(first, indentLevel);
            }
        }

        private void ApplyIndent(Control control, int level)
        {
            var margin = control.Margin;
            // .NET takes a negative margin (an indent popped below zero) as zero; Mono does not.
            margin.Left = Math.Max(0, 3 + level * indentWidth);
            control.Margin = margin;
        }

        private void NotifyChangable(Control control, Action<EventHandler> subscribe)
        {
            var args = new ChangableControlAddedEventArgs(control);
            subscribe(args.OnChanged);
            ChangableControlAdded?.Invoke(this, args);
        }
    }
}

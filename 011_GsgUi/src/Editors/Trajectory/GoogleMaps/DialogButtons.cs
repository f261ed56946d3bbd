using System;
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;

namespace GsgUi.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// Lays out a dialog built in code: its fields above a right-aligned OK/Cancel row.
    /// </summary>
    internal static class DialogButtons
    {
        /// <summary>
        /// onOk (may be null) runs before the dialog closes with OK.
        /// </summary>
        public static void Add(Form form, Control fields, Action onOk)
        {
            var buttonOk = new Button { Text = CommonTranslation.OK(), DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = CommonTranslation.Cancel(), DialogResult = DialogResult.Cancel };
            if (onOk != null)
                buttonOk.Click += (o, e) => onOk();
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOk);

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2, AutoSize = true };
            layout.Controls.Add(fields, 0, 0);
            layout.Controls.Add(buttons, 0, 1);
            form.Controls.Add(layout);
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
        }
    }
}

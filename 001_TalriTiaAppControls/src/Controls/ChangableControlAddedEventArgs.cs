using System;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Tells about an input control added to a FieldTupleControl; its Changed event is raised
    /// whenever the user changes that control's value.
    /// </summary>
    public class ChangableControlAddedEventArgs : EventArgs
    {
        public ChangableControlAddedEventArgs(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }

        public event EventHandler Changed;

        internal void OnChanged(object sender, EventArgs e)
        {
            Changed?.Invoke(sender, e);
        }
    }
}

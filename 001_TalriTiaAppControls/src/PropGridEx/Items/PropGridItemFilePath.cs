/*
 * Holds a file path as a string, starting empty, and installs PropGridItemEditorFilePath, which
 * uses Filter for the dialog filter, Caption for its title and Parent as its owner.
 */
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Editors;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemFilePath : PropGridItem {
    public string Filter { get; protected set; }
    public string Caption { get; protected set; }
    public System.Windows.Forms.Control Parent { get; protected set; }

    public PropGridItemFilePath(uint pid, string category, string displayName, string description,
      string caption, string filter, System.Windows.Forms.Control parent) : base(pid, category, displayName, description, string.Empty) {
      Filter = filter;
      Caption = caption;
      Parent = parent;
      CustomTypeEditor = new PropGridItemEditorFilePath();
    }

    public PropGridItemFilePath(string category, string displayName, string description, string caption, string filter, System.Windows.Forms.Control parent) : this(0, category, displayName, description, caption, filter, parent) {
    }

    /// <summary>
    /// Returns a new dialog on each call. The editor disposes it after reading the file name, and
    /// overrides can return a preconfigured dialog.
    /// </summary>
    public virtual System.Windows.Forms.OpenFileDialog GetFileDialog() {
      return new System.Windows.Forms.OpenFileDialog();
    }

    /// <summary>
    /// The cast throws if the value isn't a string.
    /// </summary>
    public virtual string GetPath() {
      return (string)Value;
    }
  }
}

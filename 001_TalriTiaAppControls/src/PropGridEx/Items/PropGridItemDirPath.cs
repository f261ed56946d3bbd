/*
 * Holds a folder path as a string, starting empty, and installs PropGridItemEditorDirPath, which
 * uses Caption as the dialog description and Parent as the dialog owner.
 */
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Editors;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemDirPath : PropGridItem {
    public string Caption { get; protected set; }
    public System.Windows.Forms.Control Parent { get; protected set; }

    public PropGridItemDirPath(uint pid, string category, string displayName, string description, string caption, System.Windows.Forms.Control parent) : base(pid, category, displayName, description, string.Empty) {
      Caption = caption;
      Parent = parent;
      CustomTypeEditor = new PropGridItemEditorDirPath();
    }

    public PropGridItemDirPath(string category, string displayName, string description, string caption, System.Windows.Forms.Control parent = null) : this(0, category, displayName, description, caption, parent) { }

    /// <summary>
    /// Returns a new dialog on each call; the editor disposes it after the edit, so no returned
    /// instance outlives one edit.
    /// </summary>
    public virtual System.Windows.Forms.FolderBrowserDialog GetDialog() {
      return new System.Windows.Forms.FolderBrowserDialog();
    }

    /// <summary>
    /// The cast throws if the value isn't a string.
    /// </summary>
    public virtual string GetPath() {
      return (string)Value;
    }
  }
}

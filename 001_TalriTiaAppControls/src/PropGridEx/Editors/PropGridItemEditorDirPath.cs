/*
 * Lets the grid open a folder browser for a PropGridItemDirPath row. The editor reaches the item
 * through the row's descriptor and takes a dialog from it. It seeds the dialog with the item's
 * caption and current path, then returns the chosen folder, or the old value when the dialog is
 * cancelled.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Items;

namespace TalriTiaAppControls.PropGridEx.Editors {
  class PropGridItemEditorDirPath : System.Drawing.Design.UITypeEditor {
    /// <summary>
    /// Modal makes the grid show a browse button on the row.
    /// </summary>
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      return System.Drawing.Design.UITypeEditorEditStyle.Modal;
    }

    [SuppressMessage("ReSharper", "AccessToDisposedClosure")]
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // A null value becomes an empty string, so rows that aren't directory items also get a
      // string back.
      if(value == null)
        value = string.Empty;

      var item = context.PropertyDescriptor as PropGridItemPropDescriptor;
      if(item == null)
        return value;

      var dpItem = item.Item as PropGridItemDirPath;
      if(dpItem == null)
        return value;

      // The item creates the dialog, but the editor owns it, and the using block disposes it after
      // it closes.
      using(var dialogEx = dpItem.GetDialog()) {
        if(dialogEx != null) {
          dialogEx.Description = dpItem.Caption;
          dialogEx.SelectedPath = dpItem.GetPath();
          dialogEx.ShowNewFolderButton = true;

          // When Parent is set, the dialog is owned by that control; otherwise it opens with the
          // default owner.
          DialogResult rv = dpItem.Parent != null ? dialogEx.ShowDialog(dpItem.Parent) : dialogEx.ShowDialog();
          if(DialogResult.OK == rv)
            value = dialogEx.SelectedPath;
        }
      }

      return value;
    }
  }
}

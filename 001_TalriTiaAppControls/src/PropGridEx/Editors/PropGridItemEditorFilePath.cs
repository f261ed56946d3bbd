/*
 * Lets the grid open a file picker for a PropGridItemFilePath row. The item supplies the dialog,
 * filter, caption and owner, and the chosen file name replaces the value only when the user
 * confirms.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Items;

namespace TalriTiaAppControls.PropGridEx.Editors {
  class PropGridItemEditorFilePath : System.Drawing.Design.UITypeEditor {
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      return System.Drawing.Design.UITypeEditorEditStyle.Modal;
    }

    [SuppressMessage("ReSharper", "AccessToDisposedClosure")]
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // Rows not backed by a file path item get their value back untouched, null included.
      var item = context.PropertyDescriptor as PropGridItemPropDescriptor;
      if(item == null)
        return value;

      var item2 = item.Item as PropGridItemFilePath;
      if(item2 == null)
        return value;

      var dialog = item2.GetFileDialog();
      if(dialog != null) {
        // An empty or null filter leaves the dialog's own default filter in place.
        if(!string.IsNullOrEmpty(item2.Filter))
          dialog.Filter = item2.Filter;
        dialog.Title = item2.Caption;

        DialogResult rv = item2.Parent != null ? dialog.ShowDialog(item2.Parent) : dialog.ShowDialog();
        if(DialogResult.OK == rv)
          value = dialog.FileName;
        // The item returns a new dialog on each edit, so the editor disposes it once the result is
        // read.
        dialog.Dispose();
      }

      return value;
    }
  }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TalriTiaAppControls.PropGridEx.Editors {
  /// <summary>
  /// Shows an up-down time picker in the grid's drop-down. One picker is kept for each editor
  /// instance and reused each time the editor opens.
  /// </summary>
  public class PropGridItemEditorTime : System.Drawing.Design.UITypeEditor {
    IWindowsFormsEditorService _editorService;
    readonly DateTimePicker _picker = new DateTimePicker();

    public PropGridItemEditorTime(string format) {
      _picker.Format = DateTimePickerFormat.Custom;
      _picker.CustomFormat = format;
      _picker.ShowUpDown = true;
    }

    //Indicates whether the UITypeEditor provides a form-based (modal) dialog, drop-down dialog, or no UI interface.
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
      return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
    }

    // Displays the UI for value selection.
    public override object EditValue(ITypeDescriptorContext context,
      IServiceProvider provider, object value) {
      // Uses the IWindowsFormsEditorService to display a 
      // drop-down UI in the Properties window.
      _editorService = provider.GetService(
        typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

      // With no editor service, no UI is shown and the value only falls back to now when it is
      // null.
      if(_editorService != null) {
        // Display a time picker and retrieve the value.
        if(value is DateTime)
          _picker.Value = (DateTime)value;

        _editorService.DropDownControl(_picker);

        // A null value is never replaced by the picker's value, so the result is DateTime.Now.
        if(value != null && !value.Equals(_picker.Value))
          value = _picker.Value;
      }
      return value ?? DateTime.Now;
    }
  }
}

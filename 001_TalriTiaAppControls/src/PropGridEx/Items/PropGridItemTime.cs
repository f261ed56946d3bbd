/*
 * Holds a time of day for the grid, starting at the current date and time, with a drop-down picker
 * and a converter that both use the same format.
 */
using System;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Converters;
using TalriTiaAppControls.PropGridEx.Editors;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemTime : PropGridItem {
    /// <summary>
    /// The field initializer runs before the constructor body, so the format is already set when
    /// the editor and converter receive it.
    /// </summary>
    protected string FormatTime = "HH:mm:ss";

    public PropGridItemTime(uint pid, string category, string displayName, string description) : base(pid, category, displayName, description, DateTime.Now) {
      CustomTypeEditor = new PropGridItemEditorTime(FormatTime);
      CustomTypeConverter = new PropGridItemConverterTime(FormatTime);
    }
    public PropGridItemTime(string category, string displayName, string description) : this(0, category, displayName, description) { }

    public virtual DateTime GetTime() {
      return (DateTime)Value;
    }
  }
}

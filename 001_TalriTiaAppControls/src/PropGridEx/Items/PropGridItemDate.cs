/*
 * Holds a calendar date for the grid, starting at midnight of the current day and formatted
 * through PropGridItemConverterDate; GetDate casts the stored value back to DateTime.
 */
using System;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Converters;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemDate : PropGridItem {
    public PropGridItemDate(uint pid, string category, string displayName, string description) : base(pid, category, displayName, description, DateTime.Now.Date) {
      CustomTypeConverter = new PropGridItemConverterDate();
    }
    public PropGridItemDate(string category, string displayName, string description) : this(0, category, displayName, description) { }

    public virtual DateTime GetDate() {
      return (DateTime)Value;
    }
  }
}

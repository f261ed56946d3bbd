/*
 * Shows a date and a time as two child rows under one expandable row. The parent row has no value
 * of its own, and its converter shows only a placeholder. The real value lives in the two
 * children: SetDateTime fills them and GetDateTime joins them back together.
 */
using System;
using System.ComponentModel;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Converters;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemDateTime : PropGridItemExpandable {
    public PropGridItemDate ItemDate { get; set; }
    public PropGridItemTime ItemTime { get; set; }

    public PropGridItemDateTime(uint pid, string category, string displayName, string description
      , string date, string dateDescr, string time, string timeDescr): base(pid, category, displayName, description) {
      // The children take the parent's category and use the constructors without an id, so their
      // ids are 0.
      ItemDate = new PropGridItemDate(category, date, dateDescr);
      ItemTime = new PropGridItemTime(category, time, timeDescr);

      // Repaint on the parent and on both children makes the grid redraw the rows when either part
      // changes.
      CustomAttributes.Add(new RefreshPropertiesAttribute(RefreshProperties.Repaint));

      ItemDate.CustomAttributes.Add(new RefreshPropertiesAttribute(RefreshProperties.Repaint));
      ItemTime.CustomAttributes.Add(new RefreshPropertiesAttribute(RefreshProperties.Repaint));

      CustomChildItems.Add(ItemDate);
      CustomChildItems.Add(ItemTime);

      CustomTypeConverter = new PropGridItemConverterDateTime();
    }

    public PropGridItemDateTime(string category, string displayName, string description
      , string date, string dateDescr, string time, string timeDescr)
      : this(0, category, displayName, description, date, dateDescr, time, timeDescr) {
    }

    /// <summary>
    /// Each child receives the whole DateTime; GetDateTime later reads only the date part of one
    /// and the time part of the other.
    /// </summary>
    public virtual void SetDateTime(DateTime dt) {
      ItemDate.Value = Convert.ToDateTime(dt);
      ItemTime.Value = Convert.ToDateTime(dt);
    }

    public virtual DateTime GetDateTime() {
      DateTime dtValue = ItemDate.GetDate();
      DateTime tmValue = ItemTime.GetTime();
      // Milliseconds are dropped, and the result's Kind is Unspecified.
      return new DateTime(dtValue.Year, dtValue.Month, dtValue.Day, tmValue.Hour, tmValue.Minute, tmValue.Second);
    }
  }
}

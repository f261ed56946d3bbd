/*
 * Base for rows that only group child rows: the value is null, and the expandable converter shows
 * "..." and blocks typing into the row.
 */
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Converters;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemExpandable : PropGridItem {
    public PropGridItemExpandable(uint pid, string category, string displayName, string description) : base(pid, category, displayName, description, null) {
      CustomTypeConverter = new PropGridItemConverterExpandable();
    }
    public PropGridItemExpandable(string category, string displayName, string description) : this(0, category, displayName, description) { }
  }
}

/*
 * Holds any object, such as an enum value, as the row value, with null replaced by an empty
 * string; this class assigns no converter or editor.
 */
using TalriTiaAppControls.PropGridEx.Base;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemEnum : PropGridItem {
    public PropGridItemEnum(uint pid, string category, string displayName, string description, object enumerator)
      : base(pid, category, displayName, description, enumerator ?? string.Empty) { }

    public PropGridItemEnum(string category, string displayName, string description, object enumerator) : this(0, category, displayName, description, enumerator) { }
  }
}

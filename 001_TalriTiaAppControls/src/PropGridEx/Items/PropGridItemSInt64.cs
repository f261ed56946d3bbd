/*
 * Holds a long limited to an inclusive range from MinValue to MaxValue. Out-of-range writes are
 * ignored, the description shows the limits, and the item starts at its minimum.
 */
using System;
using TalriTiaAppControls.PropGridEx.Base;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemSInt64 : PropGridItem {
    public long MinValue { get; set; }
    public long MaxValue { get; set; }

    public override string Description {
      get {
        return base.Description + PropGridWrapper.MinMaxToStr(MinValue, MaxValue);
      }
    }

    public override object Value {
      set {
        if(value == null) {
          // Null stores 0 without a range check.
          base.Value = 0;
          return;
        }
        // Convert.ToInt64 throws for text it can't parse or numbers beyond the long range.
        // Fractional numbers are rounded for the check but stored as given.
        var itemValue = Convert.ToInt64(value);
        if(itemValue >= MinValue && itemValue <= MaxValue)
          base.Value = value;
      }
    }

    public PropGridItemSInt64(uint pid, string category, string displayName, string description, long min, long max) : base(pid, category, displayName, description, 0) {
      Initialize(min, max, min);
    }

    public PropGridItemSInt64(string category, string displayName, string description, long min, long max) : this(0, category, displayName, description, min, max) { }

    public long GetInt64() {
      return System.Convert.ToInt64(Value);
    }

    /// <summary>
    /// Throws OverflowException when the value is outside the int range.
    /// </summary>
    public int GetInt32() {
      return System.Convert.ToInt32(Value);
    }

    /// <summary>
    /// The limits are set before Value so that the setter's range check sees them.
    /// </summary>
    void Initialize(long min, long max, long val) {
      MinValue = min;
      MaxValue = max;
      Value = val;
    }
  }
}

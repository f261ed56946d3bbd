/*
 * Holds an unsigned long limited to an inclusive range from MinValue to MaxValue. Writes outside
 * it are ignored, the description shows the limits, and the item starts at its minimum.
 */
using System;
using TalriTiaAppControls.PropGridEx.Base;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemUInt64 : PropGridItem {
    public ulong MinValue { get; set; }
    public ulong MaxValue { get; set; }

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
        // Convert.ToUInt64 throws OverflowException for negative numbers and FormatException for
        // unparsable text, so such writes throw instead of being ignored.
        var itemValue = Convert.ToUInt64(value);
        if(itemValue >= MinValue && itemValue <= MaxValue)
          base.Value = value;
      }
    }

    public PropGridItemUInt64(uint pid, string category, string displayName, string description, ulong min, ulong max)
      : base(pid, category, displayName, description, 0) {
      Initialize(min, max, min);
    }

    public PropGridItemUInt64(string category, string displayName, string description, ulong min, ulong max) : this(0, category, displayName, description, min, max) { }

    public ulong GetUInt64() {
      return System.Convert.ToUInt64(Value);
    }

    /// <summary>
    /// Throws OverflowException above uint.MaxValue.
    /// </summary>
    public uint GetUint32() {
      return System.Convert.ToUInt32(Value);
    }
    
    /// <summary>
    /// The limits are set before Value so that the setter's range check sees them.
    /// </summary>
    void Initialize(ulong min, ulong max, ulong val) {
      MinValue = min;
      MaxValue = max;
      Value = val;
    }
  }
}

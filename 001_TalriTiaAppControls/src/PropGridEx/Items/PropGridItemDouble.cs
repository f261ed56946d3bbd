/*
 * Holds a double limited to an inclusive range from MinValue to MaxValue. Writes outside the range
 * are dropped silently, the description shows the limits, and the item starts at MinValue.
 */
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Converters;
using TalriTiaAppControls.Utils;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemDouble : PropGridItem {
    public double MinValue { get; set; }
    public double MaxValue { get; set; }

    public override string Description {
      get {
        return base.Description + PropGridWrapper.MinMaxToStr(MinValue, MaxValue);
      }
    }

    public override object Value {
      set {
        // Null resets the value to 0.0 without a range check.
        if(value == null) {
          base.Value = 0.0;
          return;
        }
        // The value's text goes to DblConverter.Parse with the current value as the second
        // argument. The range test uses the parsed number, but the incoming object is what gets
        // stored.
        double itemValue = TalriTiaAppUtilities.Converters.DblConverter.Parse(value.ToString(), System.Convert.ToDouble(base.Value));
        // Example: with range 1 to 10, writing 15 keeps the old value and writing 10 is accepted.
        if(itemValue >= MinValue && itemValue <= MaxValue)
          base.Value = value;
      }
    }

    public PropGridItemDouble(uint pid, string category, string displayName, string description, double min, double max)
      : base(pid, category, displayName, description, 0) {
      Initialize(min, max, min);
      CustomTypeConverter = new PropGridItemConverterDouble();
    }

    public PropGridItemDouble(string category, string displayName, string description, double min, double max) : this(0, category, displayName, description, min, max) { }

    public double GetDouble() {
      return System.Convert.ToDouble(Value);
    }

    /// <summary>
    /// The limits must be set before Value, because the setter checks against them.
    /// </summary>
    void Initialize(double min, double max, double val) {
      MinValue = min;
      MaxValue = max;
      Value = val;
    }
  }
}

/*
 * A range-checked double shown with metric prefixes and a unit, for example 2500 with unit "V" as
 * "2.5 kV". It swaps in the prefix converter and rewrites the limits text.
 */
using TalriTiaAppControls.PropGridEx.Converters;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemPrefixSi : PropGridItemDouble {
    public string UnitName { get; protected set; }

    public override string Description {
      get {
        string minStr = PropGridItemConverterPrefixSi.ConvertToSiPrefixed(MinValue, UnitName);
        string maxStr = PropGridItemConverterPrefixSi.ConvertToSiPrefixed(MaxValue, UnitName);
        string valStr = PropGridWrapper.MinMaxToStr(MinValue, MaxValue);
        // The base description ends with the plain limits, and this swaps that text for the
        // prefixed form. For example, min 0.5 and max 2500 with "V" become "500 mV" and "2.5 kV".
        // If the plain text isn't found, the description stays as it is.
        return base.Description.Replace(valStr, PropGridWrapper.MinMaxToStr(minStr, maxStr));
      }
    }

    public PropGridItemPrefixSi(uint pid, string category, string displayName, string description, double min, double max, string unitName) : base(pid, category, displayName, description, min, max) {
      UnitName = unitName;
      // Replaces the double converter that the base constructor installed.
      CustomTypeConverter = new PropGridItemConverterPrefixSi();
    }
    public PropGridItemPrefixSi(string category, string displayName, string description, double min, double max, string unitName) : this(0, category, displayName, description, min, max, unitName) {
    }
  }
}

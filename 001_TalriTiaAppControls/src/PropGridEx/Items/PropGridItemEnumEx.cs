/*
 * Holds one entry chosen from an array of choices, compared by their ToString text. The value
 * starts as the first entry's text, and the index helpers translate between positions and values.
 * PropGridItemConverterEnumEx is installed for display, and Exclusive is only stored here.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Converters;

namespace TalriTiaAppControls.PropGridEx.Items {
  public class PropGridItemEnumEx : PropGridItem {
    /// <summary>
    /// Only the constructor that takes a string id sets this; otherwise it stays empty.
    /// </summary>
    public readonly string StringId = string.Empty;
    public Array Enumerator { get; set; }
    public bool Exclusive { get; set; }

    public PropGridItemEnumEx(uint pid, string category, string displayName, string description, Array enumerator, bool exclusive)
      : base(pid, category, displayName, description, string.Empty) {
      Enumerator = enumerator;
      Exclusive = exclusive;

      Array iList = enumerator;
      // An empty or null array, or a null first element, leaves the value as an empty string.
      if(iList != null && iList.Length > 0 && iList.GetValue(0) != null) {
        Value = enumerator.GetValue(0).ToString();
      }

      CustomTypeConverter = new PropGridItemConverterEnumEx();
    }

    public PropGridItemEnumEx(string stringId, string category, string displayName, string description, Array enumerator, bool exclusive)
      : this(0, category, displayName, description, enumerator, exclusive) {
      StringId = stringId;
    }

    public PropGridItemEnumEx(string category, string displayName, string description, Array enumerator, bool exclusive)
      : this(0, category, displayName, description, enumerator, exclusive) { }

    /// <summary>
    /// Returns -1 for a null item, a missing array or no match. For example, item 3 against {1,2,3}
    /// matches the text "3" at index 2.
    /// </summary>
    public int GetItemIndex(object item) {
      if(item == null || Enumerator == null)
        return -1;

      string strItem = item.ToString();
      for(int i = 0; i < Enumerator.Length; i++) {
        if(strItem == Enumerator.GetValue(i).ToString())
          return i;
      }
      return -1;
    }

    /// <summary>
    /// An out-of-range index or a missing array writes a console message and leaves the value
    /// unchanged.
    /// </summary>
    public bool SetSelectedItem(int item) {
      if(item < 0 || Enumerator == null || item >= Enumerator.Length) {
        Console.WriteLine(@"PropGridPropEnumEx.SelectItem: invalid param!");
        return false;
      }

      // Stores the element itself rather than its text; lookups still work because they compare
      // ToString.
      Value = Enumerator.GetValue(item);
      return true;
    }

    public int GetSelectedItem() {
      return GetItemIndex(Value);
    }
  }
}

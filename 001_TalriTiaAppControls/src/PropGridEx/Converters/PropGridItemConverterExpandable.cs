/*
 * Shows an item as a read-only "..." row in the grid. Text can't be converted into it, any value
 * converts to the fixed ellipsis string, and expansion comes from ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace TalriTiaAppControls.PropGridEx.Converters {
  public class PropGridItemConverterExpandable : ExpandableObjectConverter {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType) {
      return false;
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) {
      return destType == typeof(string);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {
      return "...";
    }
  }
}

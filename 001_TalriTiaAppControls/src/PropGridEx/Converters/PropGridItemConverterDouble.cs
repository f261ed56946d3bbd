using System;
using System.ComponentModel;
using System.Globalization;
using TalriTiaAppUtilities.Converters;

namespace TalriTiaAppControls.PropGridEx.Converters {
  /// <summary>
  /// Shows doubles with a dot whatever the locale and reads typed text with a dot or a comma, so
  /// "1,5" and "1.5" both give 1.5. Text that is no number is refused by the grid.
  /// </summary>
  public class PropGridItemConverterDouble : DoubleConverter {
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
      var text = value as string;
      return text != null ? DblConverter.ParseThrowable(text.Trim()) : base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {
      if(destType == typeof(string) && value != null)
        return DblConverter.ToString(Convert.ToDouble(value, CultureInfo.InvariantCulture));
      return base.ConvertTo(context, culture, value, destType);
    }
  }
}

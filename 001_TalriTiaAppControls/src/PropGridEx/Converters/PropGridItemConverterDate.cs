using System;
using System.ComponentModel;
using System.Globalization;

namespace TalriTiaAppControls.PropGridEx.Converters {
  /// <summary>
  /// Shows only the date part of a DateTime, in the short date form of the current culture. Any
  /// other value shows as empty text; typed text is read as a date at midnight.
  /// </summary>
  public class PropGridItemConverterDate : DateTimeConverter {
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {
      if(destType != typeof(string))
        return base.ConvertTo(context, culture, value, destType);
      if(value is DateTime)
        return ((DateTime)value).ToShortDateString();
      return string.Empty;
    }
  }
}

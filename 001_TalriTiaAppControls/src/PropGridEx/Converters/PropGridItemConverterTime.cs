/*
 * Formats DateTime values for the grid with a format string passed in at construction;
 * PropGridItemTime passes the same format its picker editor uses.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace TalriTiaAppControls.PropGridEx.Converters {
  public class PropGridItemConverterTime : DateTimeConverter {
    protected string FormatTime;
    public PropGridItemConverterTime(string format) {
      FormatTime = format;
    }

    /// <summary>
    /// Both checks accept every type; conversion from text is left to DateTimeConverter.
    /// </summary>
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type t) {
      return true;
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) {
      return true;
    }

    /// <summary>
    /// The destination type is ignored. A DateTime is always formatted with FormatTime in the
    /// current culture, and anything else, null included, shows as an empty string.
    /// </summary>
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {
      if(value is DateTime)
        return ((DateTime)value).ToString(FormatTime);
      return string.Empty;
    }
  }
}

using System;
using System.ComponentModel;
using System.Globalization;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Items;

namespace TalriTiaAppControls.PropGridEx.Converters {
  /// <summary>
  /// Parent row of a PropGridItemDateTime: shows the date and time combined from its two child
  /// rows and expands to them. The row itself is not typed into.
  /// </summary>
  public class PropGridItemConverterDateTime : ExpandableObjectConverter {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType) {
      return false;
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) {
      return destType == typeof(string);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {
      var item = context != null ? context.PropertyDescriptor as PropGridItemPropDescriptor : null;
      var dtItem = item != null ? item.Item as PropGridItemDateTime : null;
      if(dtItem == null)
        return string.Empty;
      DateTime dt = dtItem.GetDateTime();
      return dt.ToShortDateString() + " " + dt.ToString("HH:mm:ss");
    }
  }
}

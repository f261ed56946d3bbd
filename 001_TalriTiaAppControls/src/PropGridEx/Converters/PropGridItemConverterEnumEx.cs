using System.ComponentModel;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Items;

namespace TalriTiaAppControls.PropGridEx.Converters {
  /// <summary>
  /// Offers the elements of a PropGridItemEnumEx as a drop-down list. An exclusive item accepts
  /// only those; otherwise any typed text is kept too.
  /// </summary>
  public class PropGridItemConverterEnumEx : StringConverter {
    static PropGridItemEnumEx GetItem(ITypeDescriptorContext context) {
      var item = context != null ? context.PropertyDescriptor as PropGridItemPropDescriptor : null;
      return item != null ? item.Item as PropGridItemEnumEx : null;
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
      var item = GetItem(context);
      return item != null && item.Enumerator != null;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
      var item = GetItem(context);
      return item != null && item.Exclusive;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
      var item = GetItem(context);
      return new StandardValuesCollection(item != null ? item.Enumerator : new object[0]);
    }
  }
}

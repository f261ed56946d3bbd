using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TalriTiaAppControls.PropGridEx.Base {
  /// <summary>
  /// A list of items shown as the properties of one object: the grid's selected object, and the
  /// value of an item with child rows. The list is read on each query, so later additions show
  /// after a refresh.
  /// </summary>
  internal class PropGridItemSet : CustomTypeDescriptor {
    readonly IList<PropGridItem> items;

    public PropGridItemSet(IList<PropGridItem> items) {
      this.items = items;
    }

    public override PropertyDescriptorCollection GetProperties() {
      return new PropertyDescriptorCollection(items.Select(item => (PropertyDescriptor)new PropGridItemPropDescriptor(item)).ToArray());
    }

    public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
      return GetProperties();
    }

    public override object GetPropertyOwner(PropertyDescriptor pd) {
      return this;
    }

    public override string ToString() {
      return string.Empty;
    }
  }
}

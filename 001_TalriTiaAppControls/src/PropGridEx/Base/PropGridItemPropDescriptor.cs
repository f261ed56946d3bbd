using System;
using System.ComponentModel;

namespace TalriTiaAppControls.PropGridEx.Base {
  /// <summary>
  /// Presents a PropGridItem to the PropertyGrid as a property. Reads and writes go to the item;
  /// an item with child rows reads as the set of its children, so the grid can expand it.
  /// </summary>
  public class PropGridItemPropDescriptor : PropertyDescriptor {
    public PropGridItem Item { get; private set; }

    public PropGridItemPropDescriptor(PropGridItem item) : base(item.Key, item.CustomAttributes.ToArray()) {
      Item = item;
    }

    public override string Category {
      get { return Item.Category; }
    }

    public override string Description {
      get { return Item.Description; }
    }

    public override string DisplayName {
      get { return Item.Name; }
    }

    public override Type ComponentType {
      get { return typeof(PropGridItemSet); }
    }

    public override bool IsReadOnly {
      get { return false; }
    }

    /// <summary>
    /// The type of the current value; an item without a value is typed as object.
    /// </summary>
    public override Type PropertyType {
      get { return Item.Value != null ? Item.Value.GetType() : typeof(object); }
    }

    public override TypeConverter Converter {
      get { return Item.CustomTypeConverter ?? base.Converter; }
    }

    public override object GetEditor(Type editorBaseType) {
      return Item.CustomTypeEditor ?? base.GetEditor(editorBaseType);
    }

    public override object GetValue(object component) {
      return Item.CustomChildItems.Count > 0 ? new PropGridItemSet(Item.CustomChildItems) : Item.Value;
    }

    public override void SetValue(object component, object value) {
      Item.Value = value;
      OnValueChanged(component, EventArgs.Empty);
    }

    public override bool CanResetValue(object component) {
      return false;
    }

    public override void ResetValue(object component) {
    }

    public override bool ShouldSerializeValue(object component) {
      return false;
    }
  }
}

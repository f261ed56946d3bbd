using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace TalriTiaAppControls.PropGridEx.Base {
  /// <summary>
  /// One row of a PropGridWrapper grid: category, name, description and value, with an optional
  /// converter, editor, extra attributes and child rows shown under it.
  /// </summary>
  public class PropGridItem {
    object value;
    string description;

    /// <summary>
    /// The value is stored as given; the virtual Value setter of a derived item is not run here.
    /// </summary>
    public PropGridItem(uint pid, string category, string displayName, string description, object value) {
      Pid = pid;
      Category = category;
      Name = displayName;
      Key = displayName;
      this.description = description;
      this.value = value;
    }

    public uint Pid { get; private set; }
    public string Category { get; private set; }

    /// <summary>
    /// The name shown in the grid; it may be changed after the item is added.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The name given at construction, kept as the property's identity while Name changes.
    /// </summary>
    internal string Key { get; private set; }

    public virtual string Description {
      get { return description; }
      set { description = value; }
    }

    public virtual object Value {
      get { return value; }
      set { this.value = value; }
    }

    /// <summary>
    /// Converter used instead of the one of the value's type, when set.
    /// </summary>
    public TypeConverter CustomTypeConverter { get; set; }

    /// <summary>
    /// Editor used instead of the one of the value's type, when set.
    /// </summary>
    public UITypeEditor CustomTypeEditor { get; set; }

    public List<Attribute> CustomAttributes { get; } = new List<Attribute>();

    /// <summary>
    /// Rows shown under this one when it is expanded; a converter that supports properties
    /// (as the expandable converter does) is needed to show them.
    /// </summary>
    public List<PropGridItem> CustomChildItems { get; } = new List<PropGridItem>();
  }
}

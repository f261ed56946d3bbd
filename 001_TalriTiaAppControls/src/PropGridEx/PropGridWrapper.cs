using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.Translation;

namespace TalriTiaAppControls.PropGridEx {
  /// <summary>
  /// Shows a list of PropGridItem rows in a PropertyGrid and manages the grid's tool bar. The
  /// grid's selected object is the item list itself, so edits in the grid go straight to the
  /// items.
  /// </summary>
  public class PropGridWrapper {
    /// <summary>
    /// PropertySort: the grid's Categorized and Alphabetical buttons. PropertyTabs: the grid's
    /// other buttons (property tabs and pages). ViewSortedByProps: a button of this wrapper that
    /// shows the rows in the order they were added.
    /// </summary>
    public enum ButtonType {
      PropertySort,
      PropertyTabs,
      ViewSortedByProps
    }

    readonly List<PropGridItem> items = new List<PropGridItem>();
    readonly PropGridItemSet itemSet;
    readonly ToolStrip toolStrip;
    readonly List<ToolStripItem> sortButtons = new List<ToolStripItem>();
    readonly List<ToolStripItem> tabButtons = new List<ToolStripItem>();
    readonly ToolStripButton buttonSortedByProps = new ToolStripButton("1..N");

    public PropertyGrid Grid { get; private set; }

    public PropGridWrapper(PropertyGrid grid) {
      Grid = grid;
      itemSet = new PropGridItemSet(items);

      // The grid's own tool bar: the first two buttons sort, the rest switch tabs and pages.
      toolStrip = grid.Controls.OfType<ToolStrip>().FirstOrDefault();
      if(toolStrip != null) {
        for(int i = 0; i < toolStrip.Items.Count; i++)
          (i < 2 ? sortButtons : tabButtons).Add(toolStrip.Items[i]);
        buttonSortedByProps.ToolTipText = AppControlsTranslation.ViewSortedByProps();
        buttonSortedByProps.Visible = false;
        buttonSortedByProps.Click += (sender, e) => SetSortedByProps(!buttonSortedByProps.Checked);
        toolStrip.Items.Add(buttonSortedByProps);
      }

      Grid.SelectedObject = itemSet;
    }

    public void AddItem(PropGridItem item) {
      items.Add(item);
      Grid.Refresh();
    }

    public void RemoveItem(PropGridItem item) {
      items.Remove(item);
      Grid.Refresh();
    }

    public void RemoveAllItems() {
      items.Clear();
      Grid.Refresh();
    }

    /// <summary>
    /// Selects the row of the item, searched through categories and expanded child rows. Nothing
    /// happens when the item is not shown.
    /// </summary>
    public void SelectProperty(PropGridItem item) {
      GridItem root = Grid.SelectedGridItem;
      if(root == null)
        return;
      while(root.Parent != null)
        root = root.Parent;
      GridItem found = FindGridItem(root, item);
      if(found != null)
        Grid.SelectedGridItem = found;
    }

    static GridItem FindGridItem(GridItem parent, PropGridItem item) {
      foreach(GridItem child in parent.GridItems) {
        var pd = child.PropertyDescriptor as PropGridItemPropDescriptor;
        if(pd != null && pd.Item == item)
          return child;
        // Only categories and rows of items with children are searched, not the members of
        // ordinary values such as fonts.
        if(child.GridItemType == GridItemType.Category || (pd != null && pd.Item.CustomChildItems.Count > 0)) {
          GridItem found = FindGridItem(child, item);
          if(found != null)
            return found;
        }
      }
      return null;
    }

    /// <summary>
    /// Showing ViewSortedByProps also switches the rows to the order of addition.
    /// </summary>
    public void ShowToolStripButton(ButtonType type, bool visible) {
      switch(type) {
        case ButtonType.PropertySort:
          sortButtons.ForEach(button => button.Visible = visible);
          break;
        case ButtonType.PropertyTabs:
          tabButtons.ForEach(button => button.Visible = visible);
          break;
        case ButtonType.ViewSortedByProps:
          buttonSortedByProps.Visible = visible;
          if(visible)
            SetSortedByProps(true);
          break;
      }
    }

    public void AddToolStripButton(ToolStripButton button) {
      if(toolStrip != null)
        toolStrip.Items.Add(button);
    }

    /// <summary>
    /// The position counts the grid's own buttons, hidden ones included.
    /// </summary>
    public void InsertToolStripButton(int index, ToolStripButton button) {
      if(toolStrip != null)
        toolStrip.Items.Insert(index, button);
    }

    void SetSortedByProps(bool sortedByProps) {
      buttonSortedByProps.Checked = sortedByProps;
      Grid.PropertySort = sortedByProps ? PropertySort.NoSort : PropertySort.CategorizedAlphabetical;
    }

    /// <summary>
    /// Range text appended to descriptions, e.g. " [0 : 100]".
    /// </summary>
    public static string MinMaxToStr(object min, object max) {
      return string.Format(" [{0} : {1}]", min, max);
    }

    /// <summary>
    /// Turns both '.' and ',' into the decimal separator of the current culture, so typed numbers
    /// parse whichever one the user typed.
    /// </summary>
    public static string AdjustDecimalSeparator(string value) {
      string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
      return value.Replace(".", separator).Replace(",", separator);
    }
  }
}

/*
 * Fills a context menu from a list of items and reports which item the user clicked. Each menu
 * entry stores its item in Tag; a click casts the Tag back and raises ItemSelected. An optional
 * title set through SetTitleItem is added as a disabled first entry, but only on the next SetItems
 * call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GsgUi.Editors.Calculator
{
    /// Holds application logic for Menu, which is created from list of items
    internal class ListMenuLogic<ListItem>
    {
        public ListMenuLogic(ContextMenuStrip menuStrip, Func<ListItem, string> toStringConvertor = null)
        {
            menu = menuStrip;
            // Without a converter, the item's own ToString text becomes the menu label.
            itemToStringConvertor = toStringConvertor ?? (item => item.ToString());
        }


        #region Event ItemSelected

        public event Action<ListItem> ItemSelected;

        #endregion
        #region Public methods

        /// <summary>
        /// This string will become non-clickable menu item on top of whole menu
        /// </summary>
        public void SetTitleItem(string title)
        {
            this.title = title;
        }

        public void SetItems(List<ListItem> items)
        {
            // Rebuilding from scratch on each call makes the menu show exactly the latest list,
            // with no leftover entries.
            menu.Items.Clear();

            if (!string.IsNullOrEmpty(title))
            {
                var titleItem = new ToolStripMenuItem(title);
                titleItem.Enabled = false;
                menu.Items.Add(titleItem);
            }

            foreach (var item in items)
            {
                var elem = new ToolStripMenuItem(itemToStringConvertor.Invoke(item));
                elem.Tag = item;
                menu.Items.Add(elem);
            }

            // Removing the handler before adding it keeps a single subscription however many times
            // SetItems runs, so each click raises ItemSelected once.
            menu.ItemClicked -= OnMenuItemClicked;
            menu.ItemClicked += OnMenuItemClicked;
        }

        #endregion
        #region Private methods and fields

        private readonly ContextMenuStrip menu;
        private string title;

        private void OnMenuItemClicked(object sender, ToolStripItemClickedEventArgs args)
        {
            ItemSelected?.Invoke((ListItem)args.ClickedItem.Tag);
        }

        private Func<ListItem, string> itemToStringConvertor;

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Binds a combo box of items and a configuration button. Derived classes supply the items,
    /// their key text and the configuration dialog; this class keeps the selection across list
    /// updates, shows a tool tip for the selected item and reports changes.
    /// </summary>
    public abstract class AbstractComboSelectionLogic
    {
        protected readonly ComboBox combo;
        protected readonly Button configButton;

        private readonly ToolTip toolTip;
        private bool enabled = true;
        /// <summary>
        /// Set while the item list is rebuilt, so the selection changes made then are not
        /// reported.
        /// </summary>
        private bool updatingList;

        /// <summary>
        /// Raised when the user selects another item and when the configuration changes.
        /// </summary>
        public event EventHandler Changed;

        protected AbstractComboSelectionLogic(ComboBox combo, Button configButton)
        {
            this.combo = combo;
            this.configButton = configButton;
            toolTip = CreateToolTip();

            combo.SelectedIndexChanged += OnSelectedIndexChanged;
            configButton.Click += (sender, e) => ShowConfigDialog();
        }

        /// <summary>
        /// Square image button of the size used beside the combo boxes.
        /// </summary>
        protected static Button CreateDefaultButton(Image image)
        {
            return AbstractSelectionLineLogic.CreateDefaultButton(image);
        }

        public object CurrentSelectedItem
        {
            get { return combo.SelectedItem; }
        }

        /// <summary>
        /// Key text of the selected item (see GetItemAsText); null when nothing is selected.
        /// </summary>
        public string CurrentSelectedText
        {
            get { return GetItemAsText(combo.SelectedItem); }
        }

        public Control MainControl
        {
            get { return combo; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                UpdateControlsState();
            }
        }

        /// <summary>
        /// Refills the combo box from GetComboItems, keeping the selected item when it is still
        /// listed (compared with Equals) and else selecting GetDefaultItem.
        /// </summary>
        protected void UpdateComboItemsList()
        {
            var current = combo.SelectedItem;
            var items = GetComboItems().ToList();
            updatingList = true;
            try
            {
                combo.BeginUpdate();
                combo.Items.Clear();
                combo.Items.AddRange(items.ToArray());
                combo.EndUpdate();

                var selected = current != null ? items.FirstOrDefault(item => item.Equals(current)) : null;
                SelectItem(selected ?? GetDefaultItem());
            }
            finally
            {
                updatingList = false;
            }
            UpdateControlsState();
        }

        /// <summary>
        /// Selects the listed item equal to the given one; false when it is not listed.
        /// </summary>
        protected bool TrySetAsCurrentItem(object item)
        {
            var listed = combo.Items.Cast<object>().FirstOrDefault(i => i.Equals(item));
            if (listed == null)
            {
                return false;
            }
            SelectItem(listed);
            return true;
        }

        /// <summary>
        /// Selects the item whose key text is the given text. The list is refilled first, so items
        /// configured after it was filled (e.g. loaded from the settings) are found. An unlisted
        /// text may still be accepted through AddAutoItemFromText, which then joins the list.
        /// </summary>
        protected bool TrySetAsCurrentItemByText(string text)
        {
            UpdateComboItemsList();
            var listed = combo.Items.Cast<object>().FirstOrDefault(item => GetItemAsText(item) == text);
            if (listed != null)
            {
                SelectItem(listed);
                return true;
            }

            object createdItem;
            if (!AddAutoItemFromText(text, out createdItem))
            {
                return false;
            }
            UpdateComboItemsList();
            return TrySetAsCurrentItem(createdItem);
        }

        /// <summary>
        /// Call after the configuration behind the items has changed.
        /// </summary>
        protected void NotifyConfigChanged()
        {
            UpdateControlsState();
            OnChanged();
        }

        /// <summary>
        /// Items to list, in display order; each shows as its ToString.
        /// </summary>
        protected abstract IEnumerable<object> GetComboItems();

        /// <summary>
        /// Text that identifies the item, e.g. for saving the selection; null for no item.
        /// </summary>
        protected abstract string GetItemAsText(object item);

        protected abstract void ShowConfigDialog();

        /// <summary>
        /// Lets a derived class accept a text that names no listed item by creating an item for
        /// it; by default such text is refused.
        /// </summary>
        protected virtual bool AddAutoItemFromText(string text, out object createdItem)
        {
            createdItem = null;
            return false;
        }

        /// <summary>
        /// Item selected when the current one is gone from the list; none by default.
        /// </summary>
        protected virtual object GetDefaultItem()
        {
            return null;
        }

        /// <summary>
        /// By default the configuration button works only while an item is selected.
        /// </summary>
        protected virtual bool IsConfigButtonEnabled(object item)
        {
            return item != null;
        }

        protected virtual ToolTip CreateToolTip()
        {
            return new ToolTip();
        }

        protected virtual string GetToolTipForItem(object item)
        {
            return null;
        }

        private void SelectItem(object item)
        {
            if (item == null)
            {
                combo.SelectedIndex = -1;
            }
            else
            {
                combo.SelectedItem = item;
            }
        }

        private void UpdateControlsState()
        {
            combo.Enabled = enabled;
            configButton.Enabled = enabled && IsConfigButtonEnabled(combo.SelectedItem);
            toolTip.SetToolTip(combo, GetToolTipForItem(combo.SelectedItem));
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingList)
            {
                return;
            }
            UpdateControlsState();
            OnChanged();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}

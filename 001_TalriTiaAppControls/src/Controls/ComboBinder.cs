using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Fills a combo box with the texts of a dictionary and reads and sets the selection as the
    /// matching key. The binding context is given so the combo box works before it is placed on
    /// a form.
    /// </summary>
    public class ComboBinder<T>
    {
        protected readonly ComboBox combo;
        protected readonly Dictionary<T, string> items;

        public ComboBinder(ComboBox combo, Dictionary<T, string> items, BindingContext bindingContext)
        {
            this.combo = combo;
            this.items = items;
            combo.BindingContext = bindingContext;
            combo.DisplayMember = "Value";
            combo.ValueMember = "Key";
            combo.DataSource = items.ToList();
        }

        /// <summary>
        /// Key of the selected text; the default of T when nothing is selected.
        /// </summary>
        public virtual T GetCurrent()
        {
            return combo.SelectedValue is T ? (T)combo.SelectedValue : default(T);
        }

        public void SetCurrent(T value)
        {
            combo.SelectedValue = value;
        }
    }
}

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// ComboBinder for an editable combo box: text that is none of the listed texts is read as a
    /// value of T itself (in the current culture), so "2.5" typed in a list of named factors gives
    /// 2.5. Text that is no T throws.
    /// </summary>
    public class RelaxedComboBinder<T> : ComboBinder<T>
    {
        public RelaxedComboBinder(ComboBox combo, Dictionary<T, string> items, BindingContext bindingContext)
            : base(combo, items, bindingContext)
        {
        }

        public override T GetCurrent()
        {
            var text = combo.Text;
            foreach (var pair in items)
            {
                if (pair.Value == text)
                {
                    return pair.Key;
                }
            }
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(text.Trim());
        }
    }
}

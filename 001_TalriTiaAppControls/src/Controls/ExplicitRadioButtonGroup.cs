using System;
using System.Collections.Generic;
using System.Linq;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Radio buttons that exclude each other because they were added to this group, wherever
    /// they are placed. Each button stands for an id; the selection is read and set as that id.
    /// </summary>
    public class ExplicitRadioButtonGroup
    {
        private readonly Dictionary<AdvancedRadioButton, int> buttons = new Dictionary<AdvancedRadioButton, int>();
        /// <summary>
        /// The button selected last; Mono checks or unchecks a clicked button before its Click.
        /// </summary>
        private AdvancedRadioButton selectedButton;

        /// <summary>
        /// Raised when a click or SetSelectionIndex selects another button.
        /// </summary>
        public event EventHandler SelectionIndexChanged;

        public ExplicitRadioButtonGroup(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void Add(AdvancedRadioButton button, int id)
        {
            buttons.Add(button, id);
            button.Click += (sender, e) => Select(button);
        }

        /// <summary>
        /// Id of the checked button; -1 when none is checked.
        /// </summary>
        public int GetSelectionIndex()
        {
            var selected = buttons.Keys.FirstOrDefault(button => button.Checked);
            return selected != null ? buttons[selected] : -1;
        }

        /// <summary>
        /// Checks the button of the id; an unknown id unchecks all.
        /// </summary>
        public void SetSelectionIndex(int id)
        {
            Select(buttons.Keys.FirstOrDefault(button => buttons[button] == id));
        }

        private void Select(AdvancedRadioButton selected)
        {
            bool changed = selected != selectedButton;
            selectedButton = selected;
            foreach (var button in buttons.Keys)
            {
                button.Checked = button == selected;
            }
            if (changed)
            {
                SelectionIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

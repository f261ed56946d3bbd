/*
 * Turns a ToolStripButton into a toggle whose checked state sets its back colour, tooltip and
 * text. Clicking does not toggle it, because CheckOnClick is switched off. The state changes
 * through SetChecked or any direct change of Checked. Each change raises CheckedChanged, which
 * reapplies the look for the new state. The property setters reapply it as well, so new texts show
 * immediately.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Represents the simple toggle button.
    /// </summary>
    public class ToolStripToggleButtonLogic
    {
        private readonly ToolStripButton button;

        /// <summary>
        /// Back colours for the two states: system control colour when unchecked, light green when
        /// checked.
        /// </summary>
        private Color uncheckedColor = SystemColors.Control;
        private Color checkedColor = Color.LightGreen;
        private string toolTipOnChecked = string.Empty;
        private string toolTipOnUnchecked = string.Empty;
        private string textOnChecked = string.Empty;
        private string textOnUnchecked = string.Empty;

        public ToolStripToggleButtonLogic(ToolStripButton button)
        {
            this.button = button;

            // With CheckOnClick off, a click leaves Checked unchanged; only SetChecked or direct
            // assignment of Checked alters it.
            this.button.CheckOnClick = false;
            this.button.CheckedChanged += OnCheckedChanged;

            this.button.BackgroundImage = new Bitmap(1, 1);
            this.button.BackgroundImageLayout = ImageLayout.None;

            // Applies the unchecked or checked look immediately, matching the button's current
            // Checked value.
            Update();
        }

        public string ToolTipOnChecked
        {
            get => toolTipOnChecked;
            set
            {
                // Null is stored as empty, so Update never assigns null to the button. The same
                // rule holds for the other three texts.
                toolTipOnChecked = value ?? string.Empty;
                Update();
            }
        }

        public string ToolTipOnUnchecked
        {
            get => toolTipOnUnchecked;
            set
            {
                toolTipOnUnchecked = value ?? string.Empty;
                Update();
            }
        }

        public string TextOnChecked
        {
            get => textOnChecked;
            set
            {
                textOnChecked = value ?? string.Empty;
                Update();
            }
        }

        public string TextOnUnchecked
        {
            get => textOnUnchecked;
            set
            {
                textOnUnchecked = value ?? string.Empty;
                Update();
            }
        }

        /// <summary>
        /// CheckedChanged fires only when the value actually differs. Passing the current state
        /// does nothing, which is harmless since the look already matches.
        /// </summary>
        public void SetChecked(bool checkedState)
        {
            button.Checked = checkedState;
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Sets colour, tooltip and text together from the current Checked value, so the three
        /// always belong to the same state.
        /// </summary>
        private void Update()
        {
            if (button.Checked)
            {
                button.BackColor = checkedColor;
                button.ToolTipText = toolTipOnChecked;
                button.Text = textOnChecked;
            }
            else
            {
                button.BackColor = uncheckedColor;
                button.ToolTipText = toolTipOnUnchecked;
                button.Text = textOnUnchecked;
            }
        }
    }
}

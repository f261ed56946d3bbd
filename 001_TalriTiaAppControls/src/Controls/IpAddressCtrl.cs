/*
 * Restricts a text box to IPv4 dotted-quad input and shows validity through the background colour.
 * Key presses other than digits, dots and control characters are dropped before they reach the
 * text. Every text change, including pasted text, strips any remaining other characters. The
 * result is then parsed: exactly four groups of 0 to 255 keep the original background, and
 * anything else turns it pink.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// IP Address control.
    /// </summary>
    public class IpAddressCtrl : TextBox
    {
        /// <summary>
        /// Captured from the default BackColor in the constructor so valid input can restore it.
        /// </summary>
        private readonly Color okColor;
        private readonly Color errorColor = Color.Pink;

        /// <summary>
        /// Constructor.
        /// </summary>
        public IpAddressCtrl()
            : base()
        {
            okColor = BackColor;

            TextChanged += OnTextChanged;
            KeyPress += OnKeyPress;

            // Runs once at construction, so an empty control starts pink.
            DoValidate();
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            DoValidate();
        }

        private static bool IsAllowedSymbol(char ch)
        {
            return char.IsDigit(ch) ||
                   ch == '.';
        }

        /// <summary>
        /// Control characters pass so Enter, Backspace and clipboard shortcuts keep working;
        /// disallowed characters that arrive by paste are removed in DoValidate instead.
        /// </summary>
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            //Allow Enter key forcibly.
            if (e.KeyChar == '\r')
            {
                return;
            }
            //Other control characters are OK.
            if(char.IsControl(e.KeyChar))
            {
                return;
            }

            if (!IsAllowedSymbol(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void DoValidate()
        {
            string text = Text;
            string prepared = string.Empty;
            bool hasDisallowedChars = false;
            foreach(char ch in text)
            {
                if(IsAllowedSymbol(ch))
                {
                    prepared += ch;
                }
                else
                {
                    hasDisallowedChars = true;
                }
            }
            if(hasDisallowedChars)
            {//Image is modified.
                // Assigning Text raises TextChanged and re-enters DoValidate; the second pass
                // finds nothing to strip, so it goes no deeper.
                Text = prepared;
            }

            BackColor = ValidateIpAddressStr(Text) ? okColor : errorColor;
        }

        private bool ValidateIpAddressStr(string str)
        {
            string s = str.Trim();

            if (string.IsNullOrEmpty(s))
            {
                return false;
            }

            // Counts groups rather than dots, so four groups means three dots; a fourth dot is
            // rejected while dotCount is already 4.
            int dotCount = 1;
            int hasDigits = 0;
            int acc = 0;

            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];

                if (char.IsDigit(ch))
                {
                    hasDigits++;
                    int v = ch - '0';

                    acc = acc * 10 + v;

                    // Checking after each digit also keeps acc from growing on long digit runs.
                    if (acc > 255)
                    {
                        return false;
                    }

                    continue;
                }

                if (ch == '.')
                {
                    if (hasDigits == 0)
                    {
                        return false;
                    }

                    if (dotCount == 4)
                    {
                        return false;
                    }

                    ++dotCount;

                    acc = 0;
                    hasDigits = 0;

                    continue;
                }

                return false;
            }

            // The last group must contain digits, so a trailing dot such as "1.2.3." fails.
            if (hasDigits > 0 &&
                dotCount == 4)
            {
                return true;
            }

            return false;
        }
    }
}

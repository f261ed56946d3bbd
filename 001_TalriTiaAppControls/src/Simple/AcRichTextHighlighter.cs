/*
 * Recolours the whole text of a RichTextBox by rebuilding it as an RTF document. Each rule pairs a
 * regular expression with a colour, and Highlight runs every rule over every line, records a
 * colour per character and writes the result back through the Rtf property. AddRule fills
 * ColorTable and ColorRules, which Highlight reads. The order in which rules are added decides
 * which colour a character keeps when rules overlap.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace TalriTiaAppControls.Simple
{
    /// <summary>
    /// Class for formatting text in RichTextBox.
    /// </summary>
    /// <remarks>
    /// 1) A regular expression rule will never be applied twice in one highlighting ocasion.
    /// 2) All foreground color is reset after each rule.
    /// </remarks>
    public class AcRichTextHighlighter
    {
        #region HighlightOptions

        /// <summary>
        /// Values are powers of two so they can be combined; Highlight tests each with HasFlag.
        /// </summary>
        [Flags]
        public enum HighlightOptions
        {
            /// <summary>
            /// Highlight will take current font and fontsize of the RichTextBox.
            /// </summary>
            DontControlFont = 1,
            /// <summary>
            /// When set, no \fs size is written, so the box's current size is used.
            /// </summary>
            DontControlFontSize = 2,
            /// <summary>
            /// A line stops trying further rules once any rule has matched in it.
            /// </summary>
            OnlyFirstMatchingRuleApplies = 4
        }

        #endregion
       
        #region Private classes

        protected class MatchingExpression
        {
            public string Expression;
            public string ColorExpression;
            
            public MatchingExpression(string expression, string colorExpression)
            {
                this.Expression = expression;
                this.ColorExpression = colorExpression;
            }
        }
        
        #endregion

        #region Fields

        public HighlightOptions Options { get; set; }
        protected string DefFontName = "Microsoft Sans Serif";
        /// <summary>
        /// Written as RTF \fs, which counts half-points, so 17 gives 8.5 pt.
        /// </summary>
        protected uint DefFontSize = 17;
        /// <summary>
        /// A colour's position here plus one is its RTF \cf index, because Highlight writes an
        /// empty first entry in \colortbl as the default colour 0.
        /// </summary>
        protected readonly List<Color> ColorTable = new List<Color>();
        protected readonly List<MatchingExpression> ColorRules = new List<MatchingExpression>();
        protected readonly RichTextBox RichText;

        #endregion

        public AcRichTextHighlighter(RichTextBox text)
        {
            RichText = text;
        }

        public AcRichTextHighlighter(RichTextBox text, string fontName, uint fontSize)
        {
            RichText = text;
            DefFontName = fontName;
            DefFontSize = fontSize;
        }

        /// <summary>
        /// A plain word becomes \b word \s, so it must start at a word boundary and be followed by
        /// whitespace, which is coloured too. Example: the first rule AddRule("if", Red) gives
        /// "\bif\s" with "\cf1 ". A repeated colour reuses its index, and a regexp rule is used as
        /// given.
        /// </summary>
        public void AddRule(string expression, Color color, bool isRegexp = false)
        {
            if (ColorTable.IndexOf(color) == -1)
                ColorTable.Add(color);
            int colorIndex = ColorTable.IndexOf(color) + 1;
            const string sep = "\\s";
            const string start = "\\b";
            string regexp = start + expression.Trim() + sep;
            ColorRules.Add(new MatchingExpression(isRegexp ? expression : regexp, String.Format("\\cf{0} ", colorIndex)));
        }

        public void ClearRules()
        {
            // Only the rules are removed; ColorTable keeps its colours, so indices stay stable for
            // rules added later.
            ColorRules.Clear();
        }

        public void Highlight()
        {
            // Saved because replacing Rtf below resets the caret and selection.
            int actPos = RichText.SelectionStart;
            int actLen = RichText.SelectionLength;
            
            // Built as raw RTF; line text is escaped before it is inserted.
            string code = "{\\rtf1\\ansi\\deff0";

            //font table
            if (!Options.HasFlag(HighlightOptions.DontControlFont))
            {
                code += "{\\fonttbl";
                code += "{\\f0 " + this.DefFontName + ";}";
                code += "}";
            }
            
            //Color table
            code += "{\\colortbl;";
            foreach (Color c in ColorTable)
            {
                code += String.Format("\\red{0}\\green{1}\\blue{2};", c.R, c.G, c.B);
            }
            code += "}";
            
            //font size
            if (!Options.HasFlag(HighlightOptions.DontControlFontSize))
            {
                code += "\\f0\\fs" + this.DefFontSize + " ";
            }
            // Text with no rule colour starts in default colour 0.
            code += "\\cf0 ";
            
            //generate code for rules
            StringBuilder rulesCode = new StringBuilder();
            //similar to string.Join
            bool startedBefore = false;
            foreach (string str in RichText.Lines)
            {
                if (startedBefore)
                {
                    rulesCode.Append(Environment.NewLine);
                }
                string str2 = str;
                // One slot per character of the line; null means the default colour.
                string[] colors = new string[str.Length];
                bool matched = false;
                foreach (MatchingExpression rule in ColorRules)
                {
                    MatchEvaluator evaluator = null;
                    if (evaluator == null)
                        evaluator = (Match m) =>
                        {
                            matched = true; //any match will cause the whole rule to be evaluated as matching
                            for (int i = m.Index; i < m.Index + m.Length; i++)
                            {
                                // Only empty slots are filled, so the first rule to match a
                                // character keeps it.
                                if (colors[i] == null)
                                    colors[i] = rule.ColorExpression;
                            }
                            // Returning the match unchanged leaves str2 equal to the line;
                            // Regex.Replace only serves to visit every match.
                            return m.Value;
                        };
                    // Each rule runs against the original line text; characters already coloured
                    // by an earlier rule keep that colour.
                    str2 = Regex.Replace(str2, rule.Expression, evaluator,
                        RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                    // matched is shared by all rules of one line, so with the flag the loop stops
                    // after the first rule that matched anywhere in this line.
                    if (matched && Options.HasFlag(HighlightOptions.OnlyFirstMatchingRuleApplies))
                    {
                        break;
                    }
                }
                rulesCode.Append(ToRtfLine(str2, colors));
                startedBefore = true;
            }
            string rulesString = rulesCode.ToString();
            code += rulesString.Replace("\r\n", "\\par ").Replace("\n", "\\par "); //we have to remember the tricky handling of \r\n
            if (code.EndsWith("\\par "))
            {
                code += "\\par "; //the last bit will presumably be lost in the translation, add just to be safe
            }
            code += "}";            

            // Assigning Rtf replaces the whole content, including any formatting not produced by
            // this method.
            RichText.Rtf = code;

            RichText.SelectionStart = actPos;
            RichText.SelectionLength = actLen;
        }

        private static string ToRtfLine(string text, string[] colors)
        {
            StringBuilder sb = new StringBuilder();
            string current = null;
            for (int i = 0; i < text.Length; i++)
            {
                if (colors[i] != current)
                {
                    sb.Append(colors[i] ?? "\\cf0 ");
                    current = colors[i];
                }
                char c = text[i];
                if (c == '\\' || c == '{' || c == '}')
                    sb.Append('\\').Append(c);
                else if (c > 127)
                    sb.Append("\\u").Append((int)(short)c).Append('?');
                else
                    sb.Append(c);
            }
            // Closes an open colour run so the next line starts in the default colour.
            if (current != null)
                sb.Append("\\cf0 ");
            return sb.ToString();
        }
    }
}

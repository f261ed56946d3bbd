/*
 * Colours the keywords of event text in a RichTextBox. The constructor registers one colour rule
 * per keyword on an AcRichTextHighlighter, and Highlight passes straight through to that
 * highlighter.
 */
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Simple;

namespace GsgUi.Editors.EventEditor
{
    class EventsHighlighter
    {
        private readonly AcRichTextHighlighter _highlighter;

        public EventsHighlighter(RichTextBox text)
        {
            _highlighter = new AcRichTextHighlighter(text);
            _highlighter.AddRule("scenario", Color.Blue, false);
            _highlighter.AddRule("channel", Color.DarkSlateBlue, false);
            _highlighter.AddRule("prn", Color.DarkBlue, false);
            _highlighter.AddRule("system", Color.DarkCyan, false);
            // The seven keywords from here to the end all share green.
            _highlighter.AddRule("duplicate", Color.Green, false);
            _highlighter.AddRule("abspower", Color.Green, false);
            _highlighter.AddRule("relpower", Color.Green, false);
            _highlighter.AddRule("multipath", Color.Green, false);
            _highlighter.AddRule("delete", Color.Green, false);
            _highlighter.AddRule("navbits", Color.Green, false);
            _highlighter.AddRule("propenv", Color.Green, false);
        }

        public void Highlight()
        {
            _highlighter.Highlight();
        }
    }
}

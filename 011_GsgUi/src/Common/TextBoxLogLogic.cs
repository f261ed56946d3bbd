using System.Linq;
using System.Windows.Forms;

namespace GsgUi.Common
{
	/// <summary>
	/// Appends log text to a text box, keeping it scrolled to the end and, when MaxLinesCount is
	/// set, only the last lines.
	/// </summary>
	public class TextBoxLogLogic
	{
		readonly TextBoxBase textBox;

		public TextBoxLogLogic(TextBoxBase textBox)
		{
			this.textBox = textBox;
		}

		/// <summary>
		/// Most lines kept; null keeps all.
		/// </summary>
		public int? MaxLinesCount { get; set; }

		public void AddText(string text)
		{
			if (string.IsNullOrEmpty(text))
				return;

			textBox.AppendText(text);

			var lines = textBox.Lines;
			if (MaxLinesCount.HasValue && lines.Length > MaxLinesCount.Value)
			{
				textBox.Lines = lines.Skip(lines.Length - MaxLinesCount.Value).ToArray();
				textBox.SelectionStart = textBox.TextLength;
				textBox.ScrollToCaret();
			}
		}

		public void Clear()
		{
			textBox.Clear();
		}
	}
}

using System;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace GsgUi.Common
{
	/// <summary>
	/// Builds an HTML log (paragraphs coloured by message type, rules and PNG images) and shows it
	/// in a web browser control; GetHtml gives the whole page, e.g. for saving.
	/// </summary>
	public class HtmlLogLogic
	{
		public enum MessageType
		{
			Info,
			Warning,
			Error,
		}

		public enum HtmlParaType
		{
			Normal,
			H1,
		}

		readonly WebBrowser browser;
		readonly StringBuilder body = new StringBuilder();
		/// <summary>
		/// Mono's web browser has no engine and shows nothing, so there the log's text is shown in
		/// this box in the browser's place; null under .NET.
		/// </summary>
		readonly TextBox monoText;

		public HtmlLogLogic(WebBrowser browser)
		{
			this.browser = browser;
			if (Type.GetType("Mono.Runtime") != null)
			{
				monoText = new TextBox { Name = "textBoxLog", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
				browser.Parent.Controls.Add(monoText);
				browser.Visible = false;
			}
			UpdateBrowser();
		}

		/// <summary>
		/// Adds the text, HTML-encoded, as a paragraph or heading; line breaks are kept.
		/// </summary>
		public void AddText(MessageType type, string text, HtmlParaType paraType = HtmlParaType.Normal)
		{
			string tag = paraType == HtmlParaType.H1 ? "h1" : "p";
			string encoded = WebUtility.HtmlEncode(text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "<br/>");
			body.AppendFormat("<{0} class=\"{1}\">{2}</{0}>", tag, type.ToString().ToLowerInvariant(), encoded).AppendLine();
			monoText?.AppendText(text + Environment.NewLine);
			UpdateBrowser();
		}

		public void AddSeparator()
		{
			body.AppendLine("<hr/>");
			monoText?.AppendText(new string('-', 40) + Environment.NewLine);
			UpdateBrowser();
		}

		/// <summary>
		/// Embeds the PNG image in the page itself.
		/// </summary>
		public void AddPngImage(byte[] pngData)
		{
			body.AppendFormat("<p><img src=\"data:image/png;base64,{0}\"/></p>", Convert.ToBase64String(pngData)).AppendLine();
			UpdateBrowser();
		}

		public void Clear()
		{
			body.Clear();
			monoText?.Clear();
			UpdateBrowser();
		}

		public string GetHtml()
		{
			return "<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\"/>\n<style>\n"
				+ "body { font-family: sans-serif; font-size: 10pt; }\n"
				+ "p { margin: 2px 0; }\n"
				+ ".warning { color: #b36b00; }\n"
				+ ".error { color: #c00000; }\n"
				+ "</style>\n</head>\n<body>\n" + body + "</body>\n</html>\n";
		}

		void UpdateBrowser()
		{
			browser.DocumentText = GetHtml();
		}
	}
}

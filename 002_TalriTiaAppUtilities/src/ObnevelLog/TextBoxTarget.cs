using System;
using System.Windows.Forms;

namespace TalriTiaAppUtilities.ObnevelLog
{
	/// <summary>
	/// Log target that appends messages to a winforms TextBox control.
	/// </summary>
	public class TextBoxTarget : ILogTarget
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TextBoxTarget ()
		{
		}

		/// <summary>
		/// Setup a TextBox to be used as log target.
		/// </summary>
		/// <param name="textBox">
		/// The text box.
		/// </param>
		public static void SetupTextBox(TextBox textBox)
		{
			// Configures the box for append-only log display without wrapping long lines.
			textBox.Multiline = true;
			textBox.ReadOnly = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.WordWrap = false;
		}

		/// <summary>
		/// Target text box. Use to set it as the log target.
		/// </summary>
		public TextBox TargetTextBox {
			get { return target; }
			set { target = value; }
		}

		/// <summary>
		/// Implement ILogTarget.Write().
		/// </summary>
		/// <param name="message">
		/// The message.
		/// </param>
		public void Write (LogMessage message)
		{
			if (target == null)
				return;
			if (target.InvokeRequired) {
				// Write is asynchronous from other threads, so the caller does not block on the UI
				// thread.
				target.BeginInvoke(new Action<LogMessage>(Write), message);
				return;
			}
			var msgStr = LogUtils.PrepareText(message);

			// Put CRLF line endings into dump messages
			msgStr = msgStr.Replace("\n", Environment.NewLine);
			target.AppendText(msgStr + Environment.NewLine);
		}

		/// <summary>
		/// Get the current contents of the text box.
		/// </summary>
		/// <returns>
		/// The contents.
		/// </returns>
		public string GetContents ()
		{
			if (target == null)
				return "";
			if (target.InvokeRequired)
				return (string)target.Invoke(new Func<string>(GetContents));

			return target.Text;
		}

		/// <summary>
		/// Clear the contents of the text box.
		/// </summary>
		public void ClearContents ()
		{
			if (target == null)
				return;
			if (target.InvokeRequired) {
				// Clearing blocks until done, unlike Write, so ordering relative to later writes
				// is kept.
				target.Invoke(new Action(ClearContents));
				return;
			}
			target.Clear();
		}

		/// <summary>
		/// Implement ILogTarget.FileName, which is a TextBox and therefore has no file name.
		/// </summary>
		public string FileName { get { return string.Empty; } }

		TextBox target;
	}
}

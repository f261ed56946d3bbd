/*
 * Moves selected trajectory commands between an RsgModel and the Windows clipboard as text. Copy
 * and Cut serialize the model's selection into a string through an RsgFormatWriter. Paste first
 * checks the clipboard, then parses the whole text with an RsgFormatReader into an output bound to
 * the model. The check parses only the first non-empty line of the first 256 characters, against
 * an output that discards everything, so a failure means the text does not start like RSG data.
 * Parse errors appear in a message box owned by the given window only during a real paste.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using WelleVia.Editors.Trajectory.Rsg;
using GsgUi.Translation;

namespace GsgUi.Editors.Trajectory.Rsg {
	public class RsgModelClipboardManager {
		private RsgModel model;
		private IRsgEngineStateProvider stateProvider;

		private readonly IWin32Window parentWindow;

		public RsgModelClipboardManager(RsgModel model, IRsgEngineStateProvider stateProvider, IWin32Window parentForMsgBox) {
			this.model = model;
			this.stateProvider = stateProvider;
			parentWindow = parentForMsgBox;
		}

		public void Copy() {
			FillClipboard(false);
		}


		public void Cut() {
			FillClipboard(true);
		}


		public void Paste() {
			if (!CheckIfClipboardContainsRsgData()) {
				return;
			}

			var clipboardString = Clipboard.GetText();
			var output = new RsgFormatReaderModelPaste(model);
			ProcessClipboardData(clipboardString, output, false);
		}


		public bool IsCopyOrCutPossible() {
			return model.IsAnySelected();
		}

		public bool IsPastePossible() {
			return CheckIfClipboardContainsRsgData();
		}


		/// <summary>
		/// Does nothing when nothing is selected; cutMode is only handed to the writer input,
		/// together with the engine state provider.
		/// </summary>
		private void FillClipboard(bool cutMode) {
			if (!IsCopyOrCutPossible()) {
				return;
			}

			var input = new RsgFormatWriterModelClipboardInput(model, cutMode, stateProvider);
			var output = new RsgFormatWriter(input) { WriteKeepGoingCommentTags = true, HeadersStyle = TortaNia.Protocols.Scpi.HeaderFormat.OutputStyle.LongUpper };
			var writer = new StringWriter();

			output.Write(writer);
			var resultString = writer.ToString();
			Clipboard.SetText(resultString);
		}


		/// <summary>
		/// The clipboard text is cut to 256 characters before the first non-empty trimmed line is
		/// taken: for example, "\r\n   \r\n  X  \r\nY" gives "X". A null result means the text held
		/// only blank lines.
		/// </summary>
		private bool CheckIfClipboardContainsRsgData() {
			const int logSize = 256;

			if (!Clipboard.ContainsData(DataFormats.Text)) {
				return false;
			}

			var clipboardText = Clipboard.GetText();
			if (clipboardText == null) {
				return false;
			}

			clipboardText = clipboardText.Substring(0, Math.Min(clipboardText.Length, logSize));
			clipboardText = GetFirstNonEmptyLine(clipboardText);
			if (clipboardText == null) {
				return false;
			}

			var output = new RsgFormatReaderDummyOutput();
			return ProcessClipboardData(clipboardText, output, true);
		}


		/// <summary>
		/// Any exception from the reader counts as a failure and returns false.
		/// </summary>
		private bool ProcessClipboardData(string clipboardString, IRsgFormatReaderOutput output, bool silentMode) {
			var reader = new RsgFormatReader(output);
			using (var clipboardTextReader = new StringReader(clipboardString)) {
				try {
					reader.Read(clipboardTextReader, null, 0);
				} catch (Exception ex) {
					if (!silentMode) {
						MsgBox.Error(ex, GsgUiTranslation.RsgEditorErrorClipboardPaste());
					}
					return false;
				}
			}
			return true;
		}


		private static string GetFirstNonEmptyLine(string source) {
			var reader = new StringReader(source);

			string line;
			do {
				line = reader.ReadLine();
				if (line == null) {
					return null;
				}
				line = line.Trim();
			} while (line.Length == 0);

			return line;
		}


		private class RsgFormatReaderDummyOutput : IRsgFormatReaderOutput {
			public void Begin() { }
			public void End() { }

			public void SetInitialPosition(TortaNia.BaseTypes.GisGeoPointConst initialPos) { }
			public void SetDuration(TimeSpan duration) { }
			public void PushItem(RsgModelItem item) { }
		}
	}
}

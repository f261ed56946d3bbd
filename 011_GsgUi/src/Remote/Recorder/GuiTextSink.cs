/*
 * Writes recorder text into a WinForms text box through TextBoxLogLogic, which also applies the
 * optional line limit. Incoming text passes through a downsampler set to one second before it is
 * written, and writes from other threads are marshalled to the control's thread.
 */
using TalriTiaAppUtilities.Time;

using WelleVia.Remote.Recorder;

using GsgUi.Common;

using System;
using System.Windows.Forms;

namespace GsgUi.Remote.Recorder
{
    internal class GuiTextSink : IRecordSink
    {
        private readonly TextBoxBase textControl;
        private readonly TextBoxLogLogic logic;

        /// <summary>
        /// Passes straight through to TextBoxLogLogic; null is accepted as a value.
        /// </summary>
        public int? MaxLines
        {
            get
            {
                return logic.MaxLinesCount;
            }
            set
            {
                logic.MaxLinesCount = value;
            }
        }

        private readonly TextEventDownsampler textBufferDownsampler = new TextEventDownsampler(TimeSpan.FromSeconds(1));



        public GuiTextSink(TextBoxBase textBox)
        {
            textControl = textBox;
            logic = new TextBoxLogLogic(textControl);
        }

        public void Send(string textData)
        {
            // The downsampler may return nothing for a call; only a non-empty result reaches the
            // text box.
            textData = textBufferDownsampler.FeedAndRead(textData, false);
            if(!string.IsNullOrEmpty(textData))
            {
                DoSend(textData);
            }
        }

        public void Process()
        {
        }

        private void DoSend(string textData)
        {
            // Invoke blocks the caller until the UI thread has run DoSend again, and that second
            // call then finds InvokeRequired false.
            if(textControl.InvokeRequired)
            {
                textControl.Invoke(new MethodInvoker(() => DoSend(textData)));
                return;
            }

            logic.AddText(textData);
        }

        public void Dispose()
        {
        }
    }
}

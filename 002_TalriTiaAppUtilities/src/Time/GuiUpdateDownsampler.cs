/*
 * Rate-limits bursts of update notifications with a Windows Forms timer, so DownsampledUpdate is
 * raised on the UI thread. The first source update while the timer is stopped is passed on at once
 * and starts the timer. Further updates only set a pending flag, which the next tick turns into a
 * single event. When disabled, every source update is passed on immediately.
 */
using System;
using System.Windows.Forms;

namespace TalriTiaAppUtilities.Time
{
    public class GuiUpdateDownsampler : IDisposable
    {
        private Timer updateTimer;
        private bool updatePending = false;
        private bool wasDisposed = false;

        public event EventHandler<EventArgs> DownsampledUpdate;

        public GuiUpdateDownsampler(int intervalMilliseconds)
        {
            updateTimer = new Timer();
            updateTimer.Tick += OnTimer;
            updateTimer.Interval = intervalMilliseconds;
            Enabled = true;
        }

        public void Dispose()
        {
            wasDisposed = true;
            if (null != updateTimer)
            {
                updateTimer.Tick -= OnTimer;
                updateTimer.Stop();
                updateTimer.Dispose();
            }
        }

        public void SourceUpdate(object sender, EventArgs e)
        {
            SourceUpdate();
        }

        public void SourceUpdate()
        {
            updatePending = true;
            if (Enabled)
            {
                if (!updateTimer.Enabled)
                {
                    updateTimer.Enabled = true;
                    DoDelayedUpdate();
                }
            }
            else
            {
                DoDelayedUpdate();
            }
        }

        /// <summary>
        /// Restarts the countdown, which pushes the next pending event back by a full interval.
        /// </summary>
        public void Delay()
        {
            if (updateTimer.Enabled)
                updateTimer.Stop();
            updateTimer.Start();
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                if (!enabled)
                    updateTimer.Stop();
            }
        }

        private void OnTimer(object sender, EventArgs e)
        {
            // Ticks already queued when Dispose ran are ignored.
            if (!wasDisposed)
            {
                updateTimer.Stop();
                DoDelayedUpdate();
            }
        }

        private void DoDelayedUpdate()
        {
            // A tick with nothing pending raises no event, and the timer stays stopped until the
            // next source update.
            if (!updatePending)
                return;
            updatePending = false;
            if (DownsampledUpdate != null)
                DownsampledUpdate(this, EventArgs.Empty);
        }

        private bool enabled;
    }
}

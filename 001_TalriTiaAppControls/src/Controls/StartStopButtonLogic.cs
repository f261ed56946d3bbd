/*
 * Drives a single button as a start/stop toggle. The button shows start text and image while not
 * playing, and stop text and image while playing. A click does not change the state itself: it
 * raises Click with Start set to the opposite of the current state. The displayed state changes
 * only when SetStatePlaying is called, so the handler must call it to flip the button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Implements logic for simple Start/Stop button.
    /// </summary>
    public class StartStopButtonLogic
    {
        public class ClickedArgs : EventArgs
        {
            private readonly bool start;

            public bool Start => start;

            public ClickedArgs(bool start)
            {
                this.start = start;
            }
        }

        private readonly Button button;

        public event EventHandler<ClickedArgs> Click;

        private bool isPlaying;

        /// <summary>
        /// Null texts fall back to the translated Start/Stop words; a null image leaves the button
        /// without one.
        /// </summary>
        Image imageOn;
        Image imageOff;
        string textOn;
        string textOff;

        public Image ImageOnAction
        {
            set
            {
                imageOn = value;
                UpdateButton();
            }
            get => imageOn;
        }
        public Image ImageOffAction
        {
            set
            {
                imageOff = value;
                UpdateButton();
            }
            get => imageOff;
        }
        public string TextOnAction
        {
            set
            {
                textOn = value;
                UpdateButton();
            }
            get => textOn;
        }
        public string TextOffAction
        {
            set
            {
                textOff = value;
                UpdateButton();
            }
            get => textOff;
        }



        public StartStopButtonLogic(Button button)
        {
            this.button = button;
            button.Click += OnButtonClicked;

            // Applied at once so the button shows the start label before any state is set.
            UpdateButton();
        }

        public void SetStatePlaying(bool playing)
        {
            isPlaying = playing;
            UpdateButton();
        }

        private void UpdateButton()
        {
            // Custom text wins over the translated default for each state.
            button.Text = isPlaying ? TextOffAction ?? CommonTranslation.Stop() : TextOnAction ?? CommonTranslation.Start();
            button.Image = isPlaying ? ImageOffAction: ImageOnAction ;
        }

        private void OnButtonClicked(object sender, EventArgs e)
        {
            // Start is true when the button currently offers to start; isPlaying stays unchanged
            // here.
            Click?.Invoke(this, new ClickedArgs(!isPlaying));
        }
    }
}

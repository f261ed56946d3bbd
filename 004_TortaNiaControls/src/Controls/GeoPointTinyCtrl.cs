/*
 * Wraps a single text box that edits a GisGeoPointConst, parsing the text with GeoPointParser and
 * tinting the box pink while the text doesn't parse. Text changes, Enter and focus loss all go
 * through SetPositionFromUserInput, which parses, stores the result in currentValue, and then lets
 * UpdateView decide validity and whether to rewrite the text. Two values are tracked: currentValue
 * follows every successful parse and raises PositionEdited, while lastFinallyDisplayedValue
 * changes only when an edit is committed and raises PositionChanged. The blockEvents flag stops
 * the control's own text writes from re-entering the parsing path.
 */
using TortaNia.BaseTypes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TortaNiaControls.Controls {
    public partial class GeoPointTinyCtrl : UserControl {

        #region nested classes

        public class ValitidyInfoEventArgs : EventArgs {
            public readonly bool IsValid;

            public ValitidyInfoEventArgs(bool valid) {
                IsValid = valid;
            }
        }

        public class PositionChangedEventArgs : EventArgs {
            public readonly GisGeoPointConst Position;

            public PositionChangedEventArgs(GisGeoPointConst pos) {
                Position = pos;
            }
        }

        #endregion

        #region private data

        /// <summary>
        /// Set while the control itself writes or undoes text, so OnCoordTextChanged ignores the
        /// TextChanged this causes.
        /// </summary>
        private bool blockEvents;
        private readonly Color defaultTextBoxBackColor;
        /// <summary>
        /// Starts false; the constructor's SetPosition call passes parsedOk true, which flips it to
        /// true and restores the default colour.
        /// </summary>
        private bool isValid;

        private GeoPointParser parser = new GeoPointParser();

        private GisGeoPointConst currentValue = new GisGeoPointConst();
        /// <summary>
        /// Last value committed on Enter, focus loss or SetPosition; PositionChanged fires only
        /// when a commit differs from it.
        /// </summary>
        private GisGeoPointConst lastFinallyDisplayedValue = new GisGeoPointConst();

        #endregion

        #region public interface and events

        /// <summary>
        /// These delegate fields are invoked only when non-null; ValidityChanged fires only when
        /// the flag actually flips, after the colour has changed.
        /// </summary>
        public EventHandler<ValitidyInfoEventArgs> ValidityChanged;
        public EventHandler<PositionChangedEventArgs> PositionChanged; // if the position changed programatically or one focus lost
        public EventHandler<PositionChangedEventArgs> PositionEdited; // if the position is different from initial value regardless why changed

        [DefaultValue(true)]
        public bool RevertToValidOnFocusLost { get; set; }

        public bool IsValid {
            get { return isValid; } // if false the background is pink
        }

        #endregion

        #region constructor and public methods

        public GeoPointTinyCtrl() {
            InitializeComponent();
            RevertToValidOnFocusLost = true;

            defaultTextBoxBackColor = textBoxCoords.BackColor;

            textBoxCoords.TextChanged += OnCoordTextChanged;
            textBoxCoords.KeyPress += OnKeyPress;
            textBoxCoords.Leave += OnLeave;
            textBoxCoords.PreviewKeyDown += OnPreviewKeyDown;

            SetPosition(currentValue);
        }

        /// <summary>
        /// Treated as a finished edit, so the text is rewritten and PositionChanged can fire, along
        /// with PositionEdited if the value differs.
        /// </summary>
        public void SetPosition(GisGeoPointConst newValue) {
            UpdateCurrentPosition(newValue);
            UpdateView(true, true);
        }

        public GisGeoPointConst GetPosition() {
            return currentValue;
        }

        #endregion

        #region private event handling

        private void OnCoordTextChanged(object sender, EventArgs e) {
            if (blockEvents) {
                return;
            }

            // we prevent adding any non-matching characters, but just in case..
            if (textBoxCoords.CanUndo && !parser.ValidateChars(textBoxCoords.Text)) {
                // Undo raises TextChanged itself, so events are blocked around it. Clearing the
                // undo buffer means a later bad text with nothing to undo goes on to parsing,
                // where it just fails.
                blockEvents = true;
                textBoxCoords.Undo();
                textBoxCoords.ClearUndo();
                blockEvents = false;
                return;
            }

            // While typing, the edit counts as unfinished, so a parse failure only turns the box
            // pink and leaves the text alone.
            SetPositionFromUserInput(false);
        }

        private void OnKeyPress(object sender, KeyPressEventArgs e) {
            // Enter can reach both this handler and OnPreviewKeyDown; a second commit raises
            // events only if the values compare unequal.
            if (e.KeyChar == '\r') {
                SetPositionFromUserInput(true);
                return;
            }

            // Control characters such as Backspace are let through unfiltered.
            if (Char.IsControl(e.KeyChar)) {
                return;
            }

            if (!parser.ValidateChars(new string(e.KeyChar, 1))) {
                e.Handled = true;
            }
        }

        private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                SetPositionFromUserInput(true);
            }
        }

        private void OnLeave(object sender, EventArgs e) {
            SetPositionFromUserInput(true);
        }

        #endregion

        #region private - position management

        private void SetPositionFromUserInput(bool editFinished) {
            bool parsedOk = Parse(out GisGeoPointConst tempResult);
            UpdateCurrentPosition(tempResult);
            UpdateView(parsedOk, editFinished);
        }

        private bool Parse(out GisGeoPointConst result) {
            // On failure the caller gets currentValue back, so UpdateCurrentPosition sees no
            // change and the last good value survives.
            result = currentValue; // default, when there's a problem
            try {
                result = parser.Parse(textBoxCoords.Text);
                return true;
            } catch (Exception) {
                return false;
            }
        }

        private void UpdateView(bool parsedOk, bool editFinished) {
            // With RevertToValidOnFocusLost true and unparsable text, typing gives validity false
            // and no rewrite; Enter or leaving gives validity true and resets the text to
            // currentValue, the last good parse. With the property false, bad text stays pink and
            // unchanged even after leaving.
            bool correctValidityFlag = parsedOk || (RevertToValidOnFocusLost && editFinished);
            bool correctDisplayedFlag = (parsedOk || RevertToValidOnFocusLost) && editFinished;

            SetValidityStatus(correctValidityFlag);

            if (correctDisplayedFlag) {
                UpdateText(currentValue);
                UpdateFinallyDisplayedPosition(currentValue);
            }
        }

        private void UpdateText(GisGeoPointConst position) {
            blockEvents = true;
            textBoxCoords.Text = position.ToString();
            blockEvents = false;
        }

        private void UpdateCurrentPosition(GisGeoPointConst newPos) {
            // Runs for SetPosition and for every successful parse while typing, so PositionEdited
            // can fire once per keystroke.
            if (!newPos.Equals(currentValue)) {
                currentValue = newPos;
                NotifyPositionEdited();
            }
        }

        private void UpdateFinallyDisplayedPosition(GisGeoPointConst position) {
            if (!position.Equals(lastFinallyDisplayedValue)) {
                lastFinallyDisplayedValue = position;
                NotifyPositionChanged();
            }
        }

        private void SetValidityStatus(bool ok) {
            if (ok != isValid) {
                isValid = ok;
                textBoxCoords.BackColor = isValid ? defaultTextBoxBackColor : Color.Pink;

                if (ValidityChanged != null) {
                    ValidityChanged(this, new ValitidyInfoEventArgs(isValid));
                }
            }
        }

        #endregion

        #region private - event notifications

        private void NotifyPositionChanged() {
            if (PositionChanged != null) {
                // Carries currentValue, which UpdateView has just committed to the text box.
                PositionChanged(this, new PositionChangedEventArgs(currentValue));
            }
        }

        private void NotifyPositionEdited() {
            if (PositionEdited != null) {
                PositionEdited(this, new PositionChangedEventArgs(currentValue));
            }
        }

        #endregion
    }
}

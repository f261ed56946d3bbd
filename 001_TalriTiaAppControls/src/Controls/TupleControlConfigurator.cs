/*
 * Keeps a FieldTupleControl's fields in step with settings through four events. LoadUi and
 * UpdateUi fill the fields once after construction. After that, each burst of user edits raises
 * UpdateUi, SaveUi and then Changed in a single deferred pass. Controls added to the
 * FieldTupleControl report edits to OnChanged, which ignores edits made before the first load or
 * while handlers are writing to controls. Work is posted to the current SynchronizationContext, so
 * the class must be built on a thread that has one, such as the WinForms UI thread. Closing the
 * parent form runs UpdateUi and SaveUi one last time.
 */
using TalriTiaAppControls.General;
using System;
using System.Threading;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    public class TupleControlConfigurator
    {
        public FieldTupleControl Parent => fieldTupleControl;

        FieldTupleControl fieldTupleControl;
        /// <summary>
        /// bypassControlChange is set while handlers write to controls, so their own change events
        /// are ignored. constructionFinished becomes true after the first posted load.
        /// updatePending marks a deferred update that is already queued.
        /// </summary>
        bool bypassControlChange, constructionFinished, updatePending;

        public event EventHandler Changed;
        public event EventHandler LoadUi;
        public event EventHandler UpdateUi;
        public event EventHandler SaveUi;

        public void RefreshFields()
        {
            UpdateAllFields();
        }

        /// <summary>
        /// Queues the action on the current synchronization context, so it runs after the current
        /// event handler or constructor has returned.
        /// </summary>
        private void CallDeffered(Action action)
        {
            SynchronizationContext.Current.Post((state) => action(), null);
        }

        public TupleControlConfigurator(FieldTupleControl fieldTupleControl)
        {
            this.fieldTupleControl = fieldTupleControl;

            // The close hook is attached only if the control already has a parent form at this
            // point; a form assigned later gets none.
            var parentForm = this.fieldTupleControl.ParentForm;
            if (parentForm != null)
                parentForm.FormClosed += (o, e) => { OnUpdateUi(); OnSaveUi(); };

            // Each changeable control added from now on has its Changed event wired to OnChanged,
            // so controls created through the Add methods below all feed the same update pipeline.
            this.fieldTupleControl.ChangableControlAdded +=
                (o, controlAddedEventArgs) => controlAddedEventArgs.Changed += OnChanged;

            // Deferred so the first load runs after this constructor and any derived constructor
            // have finished adding fields; until it completes, OnChanged ignores edits.
            CallDeffered(() =>
            {
                UpdateAllFields();
                constructionFinished = true;
            });
        }

        protected NumericCtrl AddNumeric(string label,
            TalriTiaAppUtilities.Units.ValueDescription valueDesc, bool addUnitsToLabel = false)
        {
            return fieldTupleControl.AddNumeric(label, valueDesc, addUnitsToLabel, true);
        }

        protected TimeSpanCtrl AddTimeSpan(string label,
            TimeSpan defaultValue, TimeSpan? minValue = null, TimeSpan? maxValue = null)
        {
            return fieldTupleControl.AddTimeSpan(label,
                defaultValue, minValue, maxValue, true);
        }

        protected TimeSpanCtrl AddTimeSpan(string label,
            TalriTiaAppUtilities.Units.ValueDescription valueDesc)
        {
            return fieldTupleControl.AddTimeSpan(label, valueDesc, true);
        }

        protected T AddTextBox<T>(string label, bool readOnly = false) where T : TextBoxBase, new()
        {
            return fieldTupleControl.AddTextBox<T>(label, readOnly);
        }

        protected TextBox AddTextBox(string label, bool readOnly)
        {
            return fieldTupleControl.AddTextBox(label, readOnly);
        }

        protected IpAddressCtrl AddIpAddressControl(string label, bool readOnly)
        {
            return fieldTupleControl.AddIpAddressControl(label, readOnly);
        }

        protected CheckBox AddCheckBox(string label)
        {
            return fieldTupleControl.AddCheckBox(label);
        }

        protected ComboBox AddComboBox(string label)
        {
            return fieldTupleControl.AddComboBox(label);
        }

        protected T AddComboBox<T>(string label) where T : ComboBox, new()
        {
            return fieldTupleControl.AddComboBox<T>(label);
        }

        protected void AddControl(string label, Control ctrl)
        {
            fieldTupleControl.AddControl(label, ctrl, null);
        }

        private void UpdateAllFields()
        {
            // In the designer no handlers run and the bypass flag is left untouched.
            if (IdeParams.IsDesignMode())
                return;

            // Load handlers set control values, and those writes fire change events; the flag
            // makes OnChanged drop them so loading is not treated as a user edit.
            bypassControlChange = true;
            try
            {
                OnLoadUi();
                OnUpdateUi();
            }
            finally { bypassControlChange = false; }
        }

        protected void OnChanged(object obj, EventArgs args)
        {
            OnChanged();
        }

        protected void OnChanged()
        {
            if (IdeParams.IsDesignMode())
                return;

            if (!constructionFinished)
                return;

            if (bypassControlChange)
                return;

            // Merges bursts of edits: if three fields change before the posted call runs, the
            // first sets updatePending and posts, the other two return here, and only one update
            // pass follows.
            if (updatePending)
                return;
            updatePending = true;
            CallDeffered(DefferedUiUpdateOnChange);
        }

        private void DefferedUiUpdateOnChange()
        {
            // Cleared first so that an edit arriving after this pass begins can queue a new one.
            updatePending = false;

            bypassControlChange = true;
            try
            {
                OnUpdateUi();
                OnSaveUi();
            }
            finally { bypassControlChange = false; }

            // Raised after the flag is reset, so subscribers see saved values, and any control
            // writes they make count as new edits.
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnLoadUi()
        {
            LoadUi?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnUpdateUi()
        {
            UpdateUi?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnSaveUi()
        {
            SaveUi?.Invoke(this, EventArgs.Empty);
        }
    }
}

/*
 * Runs the same load, update and save cycle as the single-container configurator. Here one
 * instance serves a required parent form and any number of FieldTupleControls, added at
 * construction or later through TrackFieldsContainer. Edits in any tracked container funnel into
 * one OnChanged, so changes across containers share a single deferred UpdateUi, SaveUi and Changed
 * pass. When the form closes, a final UpdateUi and SaveUi run and later edits are ignored.
 */
using TalriTiaAppControls.General;
using System;
using System.Threading;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    public class TupleControlConfigurator2
    {
        public event EventHandler Changed;
        public event EventHandler LoadUi;
        public event EventHandler UpdateUi;
        public event EventHandler SaveUi;

        bool bypassControlChange, constructionFinished, formClosed, updatePending;

        public void RefreshFields()
        {
            UpdateAllFields();
        }

        private void CallDeffered(Action action)
        {
            SynchronizationContext.Current.Post((state) => action(), null);
        }

        public TupleControlConfigurator2(Form parentForm, params FieldTupleControl[] fieldTupleControls)
        {
            if (parentForm == null)
                throw new ArgumentNullException("parentForm");

            // Runs a final update and save, then sets formClosed so OnChanged drops any later
            // edits.
            parentForm.FormClosed += (o, e) =>
            {
                OnUpdateUi();
                OnSaveUi();

                formClosed = true;
            };

            CallDeffered(() =>
            {
                UpdateAllFields();
                constructionFinished = true;
            });

            // Tracking runs synchronously here, so every container passed in is wired before the
            // posted first load runs.
            foreach (var fieldTupleControl in fieldTupleControls)
                TrackFieldsContainer(fieldTupleControl);
        }

        /// <summary>
        /// Only controls added to the container after this call are wired; controls already in it
        /// are not.
        /// </summary>
        public void TrackFieldsContainer(FieldTupleControl fieldTupleControl)
        {
            fieldTupleControl.ChangableControlAdded +=
                (o, controlAddedEventArgs) => controlAddedEventArgs.Changed += OnChanged;
        }

        private void UpdateAllFields()
        {
            if (IdeParams.IsDesignMode())
                return;

            bypassControlChange = true;
            try
            {
                OnLoadUi();
                OnUpdateUi();
            }
            finally { bypassControlChange = false; }
        }

        /// <summary>
        /// Public, so outside code can subscribe it to other events or call OnChanged() directly to
        /// request an update pass.
        /// </summary>
        public void OnChanged(object obj, EventArgs args)
        {
            OnChanged();
        }

        public void OnChanged()
        {
            if (IdeParams.IsDesignMode())
                return;

            // Once the form has closed, edits no longer queue updates or saves.
            if (formClosed)
                return;

            if (!constructionFinished)
                return;

            if (bypassControlChange)
                return;

            // Edits arriving while a pass is already queued are merged into that pass.
            if (updatePending)
                return;
            updatePending = true;
            CallDeffered(DefferedUiUpdateOnChange);
        }

        private void DefferedUiUpdateOnChange()
        {
            updatePending = false;

            bypassControlChange = true;
            try
            {
                OnUpdateUi();
                OnSaveUi();
            }
            finally { bypassControlChange = false; }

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

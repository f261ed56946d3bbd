using System.Windows.Forms;
using TalriTiaAppControls.Simple;
using TalriTiaAppControls.General;
using WelleVia.Editors.Scenario;


namespace GsgUi.Editors.ScenarioEditor
{
    internal class ScenUcBase : UserControl
    {
        public delegate void ScenTabEventHandler(ScenUcBase sender, UpdateViewMode mode);

        #region fields and properties

        /// <summary>
        /// event which indicates the parameter to be changed by the user
        /// </summary>
        public event ScenTabEventHandler ParamsChanged;

        /// <summary>
        /// event which indicates that the parameters influences the editing of other files
        /// </summary>
        public event ScenTabEventHandler RefreshOtherViews;

        /// <summary>
        /// manager which holds the scenario parameters edited by this usercontrol
        /// </summary>
        public ScenParamsManager Params;

        /// <summary>
        /// bool which indicates if ParamsToView should be locked to prevent updates while programmatically changing the parameters
        /// </summary>
        public bool LockParamsUpdate= false;

        /// <summary>
        /// string which save the filepath where the scenario will be saved
        /// </summary>
        public string ScenFilePath { get; private set; }

        #endregion
        #region views

        /// <summary>
        /// Initializes the scenario user-control
        /// </summary>
        /// <param name="parameters">reference for the scenario parameter manager</param>
        public void Initialize(ScenParamsManager parameters)
        {
            // In the designer no parameter manager exists, so the setup stops here and Params
            // stays unset.
            if (IdeParams.IsDesignMode())
                return;

            this.Params = parameters;

            // This hook runs before the ranges are set, so a subclass can prepare state that
            // SetNumericRanges and UpdateView depend on.
            OnParametersInitialized();
            // The lock is set before the ranges are set and the view is filled, so the
            // value-changed handlers of the controls do not write the initial values back into the
            // parameters or raise change events.
            LockParamsUpdate= true;
            SetNumericRanges();
            ParamsToView(UpdateViewMode.Initialization);
            // The lock is cleared before the tool tips and texts are set up, so changes made there
            // are not held back by it.
            LockParamsUpdate = false;

            InitToolTips();
            Localize();
        }

        protected virtual void OnParametersInitialized()
        {
        }

        /// <summary>
        /// Every view refresh from the parameters goes through here, so writes to the controls
        /// during the refresh are masked by LockParamsUpdate.
        /// </summary>
        public void ParamsToView(UpdateViewMode mode = UpdateViewMode.Update)
        {
            LockParamsUpdate = true;
            UpdateView(mode);
            // The lock is released without try/finally, so if UpdateView throws, LockParamsUpdate
            // stays true and further user edits are ignored.
            LockParamsUpdate = false;
        }

        /// <summary>
        /// Updates filepath
        /// </summary>
        /// <param name="scenarioFilePath">filepath where the scenario will be saved</param>
        public void SetScenarioFilePath(string scenarioFilePath)
        {
            this.ScenFilePath = scenarioFilePath;
        }

        /// <summary>
        /// Set numeric up down ranges for specific elements.
        /// This function is only the definition, please overload it in all subclasses.
        /// </summary>
        protected virtual void SetNumericRanges()
        {
        }

        /// <summary>
        /// This function Initializes all tooltip objects of the editor
        /// </summary>
        protected virtual void InitToolTips()
        {
        }

        /// <summary>
        /// This function replaces all strings of the editor with strings from the language file.
        /// This function is only the definition, please overload it in all subclasses.
        /// </summary>
        protected virtual void Localize()
        {
        }

        /// <summary>
        /// This function parses the internal structure of the parameter object to the view
        /// </summary>
        /// <param name="mode">Indicates, whether only an update or a complete initialization is neccessary</param>
        protected virtual void UpdateView(UpdateViewMode mode = UpdateViewMode.Update)
        {
        }

        #endregion

        #region functions
        /// <summary>
        /// <para>Throws event up for update of parameters</para>
        /// </summary>
        public void FireParamsChanged()
        {
            // Change events always carry Update; only the view setup in Initialize uses
            // Initialization.
            ParamsChanged?.Invoke(this, UpdateViewMode.Update);
        }

        /// <summary>
        /// <para>Throws event up for opening the trajectory editor in the correct form</para>
        /// </summary>
        /// <param name="editor">form which will used for the display of the editor</param>
        public void FireTrajectoryEditor(FormEditorBase editor)
        {
            TrajectoryOpened?.Invoke(editor);
        }

        /// <summary>
        /// <para>Throws event up for updating of otherviews which needs info about the already set parameters</para>
        /// </summary>
        public void FireRefreshOtherViews()
        {
            // Raised when the values in this tab affect what other tabs may offer, so those tabs
            // can reload from the shared parameters.
            RefreshOtherViews?.Invoke(this, UpdateViewMode.Update);
        }

        /// <summary>
        /// Selects the whole content when a numeric or masked field gets focus, so typing replaces
        /// the value. Other control types are ignored.
        /// </summary>
        protected void OnControlEnter(object sender)
        {
            if (sender is NumericUpDown)
                AcNumericUpDown.SelectContent(sender);
            else if (sender is MaskedTextBox)
                AcMaskedTextBox.SelectContent((MaskedTextBox)sender, this);
        }
        #endregion

        #region enum
        public enum UpdateViewMode { Initialization, Update }
        #endregion

        #region event
        public delegate void TrajectoryEditorEventHandler(FormEditorBase form);
        public event TrajectoryEditorEventHandler TrajectoryOpened;
        #endregion
    }
}

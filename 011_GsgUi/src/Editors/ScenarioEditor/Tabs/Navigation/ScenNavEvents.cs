/*
 * Keeps the event-data group of the navigation tab in step with Params.EventData on the owning
 * ScenUcNavigation. ParamsToView pushes the stored type and file name into the radio buttons and
 * combo. OnViewChanged pulls them back and raises FireParamsChanged unless the owner has
 * LockParamsUpdate set.
 */
using GsgUi.Translation;

using TalriTiaAppUtilities.Translation;

using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Navigation
{
    internal class ScenNavEvents
    {
        private readonly ScenUcNavigation _uc;

        public ScenNavEvents(ScenUcNavigation uc)
        { 
            _uc = uc; 
        }

        public void Localize()
        {
            _uc.groupBoxEvents.Text = GsgUiTranslation.ScenEventData();
            _uc.radioEventsNone.Text = GsgUiTranslation.ScenNone();
            _uc.radioEventsFile.Text = CommonTranslation.File();
        }
        
        public void ParamsToView()
        {
            // The combo list is rebuilt from the scenario folder before the stored file name is
            // shown in it.
            RefreshFilesList();
            _uc.comboEventsFile.Enabled = _uc.Params.EventData.ParamType == ScenFileNameType.Filename;
            _uc.radioEventsFile.Checked = _uc.Params.EventData.ParamType == ScenFileNameType.Filename;
            _uc.radioEventsNone.Checked = _uc.Params.EventData.ParamType == ScenFileNameType.None;
            _uc.comboEventsFile.Text = _uc.Params.EventData.FileName;
        }

        public void RefreshFilesList()
        {
            _uc.RefreshComboBox(_uc.comboEventsFile, ScenFilesEnumerator.GetEventsFilesNames(_uc.ScenFilePath));
        }

        public void OnFilesDropDown() 
        {
            RefreshFilesList();
        }

        public void OnViewChanged(object sender)
        {
            // Enabling runs before the lock check, so the combo and editor button follow the radio
            // buttons even while the view is being filled from Params.
            _uc.comboEventsFile.Enabled = _uc.radioEventsFile.Checked;
            _uc.buttonOpenInEventsEditor.Enabled = _uc.radioEventsFile.Checked;

            if (_uc.LockParamsUpdate)
                return;

            if (_uc.radioEventsNone.Checked)
                _uc.Params.EventData.ParamType = ScenFileNameType.None;
            else
                _uc.Params.EventData.ParamType = ScenFileNameType.Filename;
            // The combo text is stored even when None is chosen, so the last file name stays in
            // Params.
            _uc.Params.EventData.FileName = _uc.comboEventsFile.Text;
            _uc.FireParamsChanged();
        }
    }
}

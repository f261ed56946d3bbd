/*
 * Keeps a scenario's environment model setting in step with a None/File radio pair and a combo box
 * of environment model file names found for the scenario path. ParamsToView copies the parameters
 * into the controls, and OnViewChanged writes the control state back and raises FireParamsChanged
 * unless the owner's LockParamsUpdate flag is set.
 */
using System.IO;
using System.Windows.Forms;
using TalriTiaAppUtilities.Translation; // for CommonTranslation
using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;
using GsgUi.Translation; // for GsgUiTranslation

namespace GsgUi.Editors.ScenarioEditor.Tabs.Navigation
{
    // environment model section of the nav tab
    class ScenNavEnvironment
    {
        private readonly ScenUcNavigation _uc;
        public ScenNavEnvironment(ScenUcNavigation uc)
        {
            _uc = uc;
        }

        public void Localize()
        {
            _uc.groupBoxEnvironment.Text = GsgUiTranslation.ScenEnvironment();
            _uc.radioButtonEnvironmentNone.Text = GsgUiTranslation.ScenNone();
            _uc.radioButtonEnvironmentFile.Text = CommonTranslation.File();
        }

        public void ParamsToView()
        {
            RefreshFilesList();
            _uc.comboBoxEnvironment.Enabled = _uc.Params.EnvironmentModel.ParamType == ScenFileNameType.Filename;
            _uc.radioButtonEnvironmentFile.Checked = _uc.Params.EnvironmentModel.ParamType == ScenFileNameType.Filename;
            _uc.radioButtonEnvironmentNone.Checked = _uc.Params.EnvironmentModel.ParamType == ScenFileNameType.None;
            _uc.comboBoxEnvironment.Text = _uc.Params.EnvironmentModel.FileName;
        }

        public void RefreshFilesList()
        {
            _uc.RefreshComboBox(_uc.comboBoxEnvironment,
                ScenFilesEnumerator.GetEnvironmentModelFilesNames(_uc.ScenFilePath));
        }

        public void OnFilesDropDown()
        {
            // Rescanning on each drop-down lets files added since the tab loaded appear in the
            // list.
            RefreshFilesList();
        }

        public void OnViewChanged(object sender)
        {
            // This runs before the lock check, so the combo box follows the radio buttons even
            // while parameters are being loaded.
            _uc.comboBoxEnvironment.Enabled = _uc.radioButtonEnvironmentFile.Checked;
            if (_uc.LockParamsUpdate)
                return;
            if (_uc.radioButtonEnvironmentNone.Checked)
                _uc.Params.EnvironmentModel.ParamType = ScenFileNameType.None;
            else
                _uc.Params.EnvironmentModel.ParamType = ScenFileNameType.Filename;
            // The file name is stored in None mode too, so the last typed name is kept.
            _uc.Params.EnvironmentModel.FileName = _uc.comboBoxEnvironment.Text;
            _uc.FireParamsChanged();
        }
    }
}

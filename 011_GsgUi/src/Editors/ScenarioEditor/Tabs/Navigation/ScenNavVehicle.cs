/*
 * Binds the vehicle-model group of the navigation tab to Params.VehicleModel, a choice between
 * none and a file from the scenario folder. ParamsToView fills the radio buttons and combo.
 * OnViewChanged writes them back and raises FireParamsChanged unless LockParamsUpdate is set.
 * OnFilesDropDown rebuilds the combo list each time the combo opens.
 */
using GsgUi.Translation;

using TalriTiaAppUtilities.Translation;

using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Navigation
{
    internal class ScenNavVehicle
    {
        private readonly ScenUcNavigation _uc;
        public ScenNavVehicle(ScenUcNavigation uc)
        { 
            _uc = uc; 
        }

        public void Localize()
        {
            _uc.groupBoxVehicle.Text = GsgUiTranslation.ScenVehicle();
            _uc.radioButtonVehicleNone.Text = GsgUiTranslation.ScenNone();
            _uc.radioButtonVehicleFile.Text = CommonTranslation.File();
        }

                
        public void ParamsToView()
        {
            RefreshFilesList();
            // The combo is enabled only in file mode, yet the stored name is shown in it even when
            // the type is None.
            _uc.comboBoxVehicle.Enabled = _uc.Params.VehicleModel.ParamType == ScenFileNameType.Filename;
            _uc.radioButtonVehicleFile.Checked = _uc.Params.VehicleModel.ParamType == ScenFileNameType.Filename;
            _uc.radioButtonVehicleNone.Checked = _uc.Params.VehicleModel.ParamType == ScenFileNameType.None;
            _uc.comboBoxVehicle.Text = _uc.Params.VehicleModel.FileName;
        }


        public void RefreshFilesList()
        {
            _uc.RefreshComboBox(_uc.comboBoxVehicle, ScenFilesEnumerator.GetVehicleModelFilesNames(_uc.ScenFilePath));
        }

        public void OnFilesDropDown()
        {
            RefreshFilesList();
        }
        
        public void OnViewChanged(object sender)
        {

            // Runs before the lock check, so the combo's enabled state follows the radio buttons
            // even while Params are being shown.
            _uc.comboBoxVehicle.Enabled = _uc.radioButtonVehicleFile.Checked;

            if (_uc.LockParamsUpdate)
                return;
        
            if (_uc.radioButtonVehicleNone.Checked)
                _uc.Params.VehicleModel.ParamType = ScenFileNameType.None;
            else   
                _uc.Params.VehicleModel.ParamType = ScenFileNameType.Filename;
            // The combo text is saved in both modes, so switching back to File keeps the last name
            // typed or chosen.
            _uc.Params.VehicleModel.FileName = _uc.comboBoxVehicle.Text;
            _uc.FireParamsChanged();
        }
    }
}

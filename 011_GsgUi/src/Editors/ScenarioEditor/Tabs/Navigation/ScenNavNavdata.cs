/*
 * Binds the navigation-data group of the navigation tab to Params.Navdata, which is a choice among
 * default, download and a list of files. ParamsToView sets the radio buttons and fills the
 * ephemeris tree view. OnViewChanged writes the chosen mode back. OnChangeFilesList and OnDownload
 * open modal dialogs. Only when a dialog closes with OK do they replace the file list, redraw the
 * tree and raise FireParamsChanged. UpdateControlsEnableState runs after each of these paths, so
 * the file controls are usable only in file mode.
 */
using System.Windows.Forms;

using GsgUi.Translation;
using GsgUi.Editors.ScenarioEditor.Tabs.CommonControls;

using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities;
using TalriTiaAppUtilities.Translation;

using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Navigation
{
    internal class ScenNavNavdata
    {
        private readonly ScenUcNavigation _uc;

        public ScenNavNavdata(ScenUcNavigation uc)
        {
            _uc = uc;
        }


        public void Localize()
        {
            _uc.groupBoxNavdata.Text = GsgUiTranslation.ScenNavdata();
            _uc.radioNavdataDefault.Text = CommonTranslation.Default();
            _uc.radioNavdataDownload.Text = CommonTranslation.Download();
            _uc.radioNavdataFiles.Text = CommonTranslation.Files();
        }

        public void InitToolTips()
        {
            GlobalToolTip.Add(_uc.radioNavdataDefault, GsgUiTranslation.ScenNavdataDefaultDescr());
            GlobalToolTip.Add(_uc.radioNavdataDownload, GsgUiTranslation.ScenNavdataDownloadDescr());
            GlobalToolTip.Add(_uc.radioNavdataFiles, GsgUiTranslation.ScenNavdataFilesDescr());
            
            GlobalToolTip.Add(_uc.buttonNavdataEdit, CommonTranslation.Edit());
            GlobalToolTip.Add(_uc.buttonNavdataDownload, CommonTranslation.Download());
            GlobalToolTip.Add(_uc.buttonRinexEditor, GsgUiTranslation.ScenRinexEditor());
        }

        public void ParamsToView()
        {
            var val = _uc.Params.Navdata.ParamType;

            _uc.radioNavdataDefault.Checked = val == ScenNavData.Default;
            _uc.radioNavdataDownload.Checked = val == ScenNavData.Download;
            _uc.radioNavdataFiles.Checked = val == ScenNavData.Filename;
            FilesToView();

            UpdateControlsEnableState();
        }


        public void OnViewChanged(object sender)
        {
            if (_uc.LockParamsUpdate)
                return;

            // Any state with neither Download nor Files checked is stored as Default.
            if (_uc.radioNavdataDownload.Checked)
                _uc.Params.Navdata.ParamType = ScenNavData.Download;
            else if (_uc.radioNavdataFiles.Checked)
                _uc.Params.Navdata.ParamType = ScenNavData.Filename;
            else 
                _uc.Params.Navdata.ParamType = ScenNavData.Default;

            UpdateControlsEnableState();
            _uc.FireParamsChanged();
        }

        private static FormScenFiles.FilesListDelegate dc;

        public void OnChangeFilesList()
        {
            // The anonymous delegate lets the dialog list the navigation-data files for whatever
            // scenario path it is handed.
            var form = new FormScenFiles(EphemerisFilesView.ContentType.NavigationData,
                                         _uc.Params.Navdata.Files, _uc.ScenFilePath,
                                         delegate(string scenPath)
                                         {
                                             return
                                                 ScenFilesEnumerator.GetNavdataFilesNames(scenPath);
                                         });

            form.Text = GsgUiTranslation.TitleNavdataFilesSelector();
            // Cancelling leaves Params untouched and raises no change.
            if (form.ShowDialog() != DialogResult.OK)
                return;

            _uc.Params.Navdata.Files = form.GetFiles();
            FilesToView();

            _uc.FireParamsChanged();
        }

        public void OnDownload()
        {
            var form = new FormScenNavdataDownloader(_uc.Params, _uc.ScenFilePath);
            if (form.ShowDialog() != DialogResult.OK)
                return;

            _uc.Params.Navdata.Files = form.GetFiles();
            FilesToView();

            _uc.FireParamsChanged();
        }

        private void FilesToView()
        {
            // The tree is cleared and given its content type before adding, so it shows only the
            // current Navdata files, expanded.
            _uc.tvEphemeris.Clear();
            _uc.tvEphemeris.SetContentType(EphemerisFilesView.ContentType.NavigationData);
            _uc.tvEphemeris.AutoExpand = true;
            _uc.tvEphemeris.Add(_uc.Params.Navdata.GetFiles());

            UpdateControlsEnableState();
        }

        private void UpdateControlsEnableState()
        {
            // The tree, edit and download buttons work only in file mode; the RINEX editor button
            // also needs a file selected in the tree.
            var forFiles = _uc.Params.Navdata.ParamType == ScenNavData.Filename;

            _uc.tvEphemeris.Enabled = forFiles;
            _uc.buttonNavdataEdit.Enabled = forFiles;
            _uc.buttonNavdataDownload.Enabled = forFiles;
            _uc.buttonRinexEditor.Enabled = _uc.tvEphemeris.IsFileSelected() && forFiles;

            // When the scenario repeats forever, the Default and Files radios are disabled,
            // leaving Download as the only radio that can be picked.
            var noDownload = _uc.Params.Duration.Repeat == ScenRepeatMode.Forever;
            _uc.radioNavdataDefault.Enabled = !noDownload;
            _uc.radioNavdataFiles.Enabled = !noDownload;
        }
    }
}

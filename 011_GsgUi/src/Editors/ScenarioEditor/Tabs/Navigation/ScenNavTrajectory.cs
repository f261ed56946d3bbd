/*
 * Binds the trajectory group of the navigation tab to Params.TrajUser and Params.TrajParams. The
 * type is one of 3GPP, file, circle and static. File mode carries a file name and a looping flag,
 * and circle mode carries diameter, speed and direction. ParamsToView fills the controls, and
 * three handlers write them back, each returning early while LockParamsUpdate is set. Choosing a
 * trajectory file that is not a .tle file opens a modal FormScenNavSync dialog before the owner
 * refreshes other views.
 */
using System;
using System.IO;
using GsgUi.Translation;

using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities;
using TalriTiaAppUtilities.Units;
using TalriTiaAppUtilities.Translation;

using WelleVia.Editors.Scenario;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Navigation
{
    internal class ScenNavTrajectory
    {
        private readonly ScenUcNavigation _uc;

        public ScenNavTrajectory(ScenUcNavigation uc)
        { 
            _uc = uc; 
        }

        public void Localize()
        {
            _uc.groupBoxTrajectory.Text = GsgUiTranslation.Trajectory();
            _uc.radioTrajFile.Text = CommonTranslation.File();
            _uc.checkBoxFileLooping.Text = GsgUiTranslation.ScenDurationLoop();

            _uc.radioTrajCircle.Text = GsgUiTranslation.ScenTrajCircle();
            _uc.radioTrajStatic.Text = GsgUiTranslation.ScenTrajStatic();
            // The unit is appended to each label: meters for the diameter and meters per second
            // for the speed, the same numbers stored in TrajParams.
            _uc.labelTrajCircDiam.Text = UnitsUtils.CombineWithUnits(GsgUiTranslation.ScenTrajCircleDiameter(), UnitsOfMeasure.Meters);
            _uc.labelTrajCircSpeed.Text = UnitsUtils.CombineWithUnits(CommonTranslation.Speed(), UnitsOfMeasure.MetersPerSecond);
            _uc.radioTrajCircClock.Text = GsgUiTranslation.ScenTrajCircClockwise();
            _uc.radioTrajCircAntiClock.Text = GsgUiTranslation.ScenTrajCircAnClockwise();
        }


        /// <summary>
        /// Diameter may range from 0 to 1,000,000 m and speed from 0 to 1000 m/s.
        /// </summary>
        public void SetNumericRanges()
        {
            _uc.numericTrajCircDiam.Minimum = 0;
            _uc.numericTrajCircDiam.Maximum = 1000000;
            _uc.numericTrajCircSpeed.Minimum = 0;
            _uc.numericTrajCircSpeed.Maximum = 1000;
        }

        public void InitToolTips()
        {
            GlobalToolTip.Add(_uc.radioTrajFile, GsgUiTranslation.ScenTrajFilenameDescr());
            GlobalToolTip.Add(_uc.radioTrajCircle, GsgUiTranslation.ScenTrajCircleDescr());
            GlobalToolTip.Add(_uc.radioTrajStatic, GsgUiTranslation.ScenTrajStaticDescr());
            GlobalToolTip.Add(_uc.radioTraj3gpp, GsgUiTranslation.ScenTraj3GppDescr());
            GlobalToolTip.Add(_uc.numericTrajCircDiam, AcToolTip.FormatLimits(
                                                               _uc.numericTrajCircDiam,
                                                               GsgUiTranslation.ScenTrajCircleDiameterDescr()));
            GlobalToolTip.Add(_uc.numericTrajCircSpeed,
                              AcToolTip.FormatLimits(_uc.numericTrajCircSpeed,
                                                     GsgUiTranslation.ScenTrajCircleSpeedDescr()));
        }


        public void ParamsToView()
        {
            TypeToView();
            CircleToView();
        }


        /// <summary>
        /// Checks the extension of the stored file name, not the combo text, ignoring case, so
        /// "orbit.TLE" counts as a TLE file.
        /// </summary>
        private bool isTleTrajectoryFileSelected()
        {
            var ext = Path.GetExtension(_uc.Params.TrajUser.FileName);
            return ext.Equals(".tle", StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// True only when the stored file is not .tle, the combo text is not blank after trimming,
        /// and file mode is selected.
        /// </summary>
        private bool needToEnableTrajectoryFileRelatedControls()
        {
            return !isTleTrajectoryFileSelected() && 
                   !string.IsNullOrEmpty(_uc.comboTrajFile.Text.Trim()) &&
                   _uc.radioTrajFile.Checked;
        }

        private void updateTrajectoryFileRelatedControls()
        {
            // A .tle file always shows looping unchecked, whatever TrajUser.FileLooping holds.
            _uc.checkBoxFileLooping.Checked = !isTleTrajectoryFileSelected() && _uc.Params.TrajUser.FileLooping;
            _uc.checkBoxFileLooping.Enabled = needToEnableTrajectoryFileRelatedControls();
            _uc.buttonOpenInTrajectoryEditor.Enabled = needToEnableTrajectoryFileRelatedControls();
        }

        private void TypeToView()
        {
            RefreshFilesList();
            _uc.radioTraj3gpp.Checked = _uc.Params.TrajUser.ParamType == ScenTraj.Gpp3;
            _uc.radioTrajFile.Checked = _uc.Params.TrajUser.ParamType == ScenTraj.Filename;
            _uc.radioTrajCircle.Checked = _uc.Params.TrajUser.ParamType == ScenTraj.Circle;
            _uc.radioTrajStatic.Checked = _uc.Params.TrajUser.ParamType == ScenTraj.Static;
            
            // The combo selection and looping are restored here only in file mode; CircleToView
            // afterwards sets the combo text and looping again for every type.
            if (_uc.radioTrajFile.Checked)
            {
                _uc.comboTrajFile.SelectedItem = _uc.Params.TrajUser.FileName;
                _uc.checkBoxFileLooping.Checked = _uc.Params.TrajUser.FileLooping;
            }

            updateTrajectoryFileRelatedControls();
        }

        private void CircleToView()
        {
            // Sets the combo text rather than its selection, so a stored name missing from the
            // refreshed list is still shown.
            _uc.comboTrajFile.Text = _uc.Params.TrajUser.FileName;
            _uc.checkBoxFileLooping.Checked = _uc.Params.TrajUser.FileLooping;
            // Params hold doubles while NumericUpDown takes decimal; a value outside the ranges
            // from SetNumericRanges makes the control throw.
            _uc.numericTrajCircDiam.Value = (decimal) _uc.Params.TrajParams.CircDiameter;
            _uc.numericTrajCircSpeed.Value = (decimal) _uc.Params.TrajParams.CircSpeed;
            var dir = _uc.Params.TrajParams.CircDirection;
            _uc.radioTrajCircClock.Checked = dir == ScenTrajCircDir.Clockwise;
            _uc.radioTrajCircAntiClock.Checked = dir == ScenTrajCircDir.AntiClockwise;
        }


        private void RefreshFilesList()
        {
            _uc.RefreshComboBox(_uc.comboTrajFile, ScenFilesEnumerator.GetTrajectoryFilesNames(_uc.ScenFilePath));
        }


        public void OnTypeViewChanged(object sender)
        {
            // Enabling runs before the lock check, so circle and file controls follow the radio
            // buttons while the view is filled too.
            _uc.labelTrajCircDiam.Enabled = _uc.radioTrajCircle.Checked;
            _uc.numericTrajCircDiam.Enabled = _uc.radioTrajCircle.Checked;
            _uc.labelTrajCircSpeed.Enabled = _uc.radioTrajCircle.Checked;
            _uc.numericTrajCircSpeed.Enabled = _uc.radioTrajCircle.Checked;
            _uc.radioTrajCircClock.Enabled = _uc.radioTrajCircle.Checked;
            _uc.radioTrajCircAntiClock.Enabled = _uc.radioTrajCircle.Checked;
            _uc.checkBoxFileLooping.Enabled = needToEnableTrajectoryFileRelatedControls();
            _uc.buttonOpenInTrajectoryEditor.Enabled = needToEnableTrajectoryFileRelatedControls();
            _uc.comboTrajFile.Enabled = _uc.radioTrajFile.Checked;

            if (_uc.LockParamsUpdate)
                return;

            // Looping is cleared first and set again only in file mode, so other types never keep
            // a looping flag.
            _uc.Params.TrajUser.FileLooping = false;

            if (_uc.radioTraj3gpp.Checked)
                _uc.Params.TrajUser.ParamType = ScenTraj.Gpp3;  
            else if (_uc.radioTrajFile.Checked)
            {
                _uc.Params.TrajUser.ParamType = ScenTraj.Filename;
                _uc.Params.TrajUser.FileLooping = _uc.checkBoxFileLooping.Checked;
            }
            else if (_uc.radioTrajCircle.Checked)
                _uc.Params.TrajUser.ParamType = ScenTraj.Circle;
            else
                _uc.Params.TrajUser.ParamType = ScenTraj.Static;

            _uc.FireParamsChanged();
        }


        public void OnCircleViewChanged(object sender)
        {
            if (_uc.LockParamsUpdate)
                return;

            // The sender tells which value changed; any sender other than the two numeric boxes is
            // taken as a direction radio.
            if (sender == _uc.numericTrajCircDiam)
                _uc.Params.TrajParams.CircDiameter = (double) _uc.numericTrajCircDiam.Value;
            else if (sender == _uc.numericTrajCircSpeed)
                _uc.Params.TrajParams.CircSpeed = (double) _uc.numericTrajCircSpeed.Value;
            else
                _uc.Params.TrajParams.CircDirection = _uc.radioTrajCircClock.Checked
                                                          ? ScenTrajCircDir.Clockwise
                                                          : ScenTrajCircDir.AntiClockwise;
            _uc.FireParamsChanged();
        }


        public void OnFilesDropDown()
        {
            RefreshFilesList();
        }

        public void OnFileViewChanged()
        {
            if (_uc.LockParamsUpdate)
                return;

            // The name comes from SelectedItem, so it is one of the files listed from the scenario
            // folder.
            _uc.Params.TrajUser.FileName = _uc.comboTrajFile.SelectedItem.ToString();
            _uc.Params.TrajUser.FileLooping = _uc.checkBoxFileLooping.Checked;

            updateTrajectoryFileRelatedControls();

            // For a non-TLE file, the sync dialog gets Params and the full path joined from the
            // scenario files root and the combo text.
            if (!isTleTrajectoryFileSelected())
            {
                var scenPath = ScenFilesEnumerator.GetFilesRootDir(_uc.ScenFilePath);
                var trajPath = Path.Combine(scenPath, _uc.comboTrajFile.Text);
                var form = new FormScenNavSync(_uc.Params, trajPath);
                form.ShowDialog();
            }

            _uc.FireRefreshOtherViews();
            _uc.FireParamsChanged();
        }
    }
}

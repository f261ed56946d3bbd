/*
 * A fixed-size dialog that asks for a pause duration and an exit speed in metres per second. The
 * caller shows it and, after OK, reads Duration and ExitSpeed. The speed limits come from the
 * application's trajectory speed settings, and localized texts are applied only outside design
 * mode.
 */
using TalriTiaAppControls.General;
using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using WelleVia.Utils.Settings;
using GsgUi.Translation;
using System;
using System.Windows.Forms;

namespace GsgUi.Editors.Trajectory.GoogleMaps
{
    public partial class FormDuplicatePoint : Form
    {
        public TimeSpan Duration
        {
            get { return numericPauseDuration.Interval; }
        }

        public double ExitSpeed
        {
            // The control stores the speed as a decimal, so it is converted in both directions.
            get { return (double) numericSpeed.Value; }

            set { numericSpeed.Value = (decimal) value; }
        }

        public FormDuplicatePoint()
        {
            InitializeComponent();

            // This runs before Localize, and the speed limits are set before the tooltip that
            // shows them is built.
            InitNumerics();

            if (!IdeParams.IsDesignMode())
            {
                Localize();
            }
        }

        private void Localize()
        {
            Text = GsgUiTranslation.TrajFormDuplicatePointTitle();            
            buttonCancel.Text = CommonTranslation.Cancel();
            labelPauseDuration.Text = GsgUiTranslation.TrajFormDuplicatePointDuration();
            // The speed label shows its unit, metres per second, appended by UnitsUtils.
            labelSpeedOnSecondPoint.Text = UnitsUtils.CombineWithUnits(
                GsgUiTranslation.TrajFormDuplicatePointEndSpeed(),
                UnitsOfMeasure.MetersPerSecond);          
        }

        private void InitNumerics()
        {
            numericSpeed.Minimum = (decimal)AppSettings.Trajectory.ConvSpeed.MinValue;
            numericSpeed.Maximum = (decimal)AppSettings.Trajectory.ConvSpeed.MaxValue;

            InitToolTips();
        }

        private void InitToolTips()
        {            
            // The tooltip text comes from AcToolTip.FormatLimits applied to numericSpeed, so it
            // must be created after Minimum and Maximum are set.
            GlobalToolTip.Add(numericSpeed, AcToolTip.FormatLimits(numericSpeed));
        }
    }
}

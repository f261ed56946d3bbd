/*
 * Binds a group of WinForms controls to a week and seconds-of-week view of a reference time for
 * one GnssType. SetRefTime breaks a RefTime down into full week, modulo week, day, seconds of week
 * and, when those boxes exist, hour of week and second of hour, and fills the controls. The two
 * edit-mode setters decide which boxes are editable. The button handler reads the editable boxes
 * back, rebuilds a time and raises RefTimePropagate. The years-range combo selects which block of
 * 2^ModWeekBits weeks a modulo week belongs to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Converters;
using TalriTiaNmea.BaseTypes;
using GpstkWrapper;

namespace GsgUi.Editors.Calculator
{
    internal class WeekSecondUi
    {
        /// <summary>
        /// Raised by the button handler only when the entered week and seconds give a time that
        /// TimeDecomposition accepts.
        /// </summary>
        public event Action<RefTime> RefTimePropagate;
        public ComboBox YearsRange;
        public TextBox Week;
        public TextBox ModWeek;
        public TextBox ModWeek2;
        public TextBox Dow;
        public TextBox Sow;
        public TextBox How;
        public TextBox Soh;
        public Button SetAsRefButton;
        private WeekEditMode editMode;
        private SecondsEditMode secondsEditMode;
        private readonly GnssType gnssType;
        /// <summary>
        /// Maps combo index i to the i-th block of modulo-week rollovers; SetRefTime writes it, and
        /// the button handler reads it in Mod mode.
        /// </summary>
        private readonly ComboBinder<int> modWeekEpochComboBinder;

        /// <summary>
        /// Variant without the hour-of-week and second-of-hour boxes; How and Soh stay null here,
        /// so every use of them checks for null first.
        /// </summary>
        public WeekSecondUi(GnssType gnssType, ComboBox yearsRange, TextBox week, TextBox modWeek, TextBox modWeek2, TextBox dow,
            TextBox sow, Button setAsRefButton) :
            this(gnssType, yearsRange, week, modWeek, modWeek2, dow, sow, null, null, setAsRefButton)
        {
        }

        public WeekSecondUi(GnssType gnssType, ComboBox yearsRange, TextBox week, TextBox modWeek, TextBox modWeek2, TextBox dow,
            TextBox sow, TextBox how, TextBox soh, Button setAsRefButton)
        {
            this.gnssType = gnssType;
            YearsRange = yearsRange;
            Week = week;
            ModWeek = modWeek;
            ModWeek2 = modWeek2;
            Dow = dow;
            Sow = sow;
            How = how;
            Soh = soh;
            SetAsRefButton = setAsRefButton;
            SetAsRefButton.Click += (o, e) => OnButtonClick();
            if (ModWeek2 != null)
            {
                ModWeek2.ReadOnly = true;
            }


            // Lists up to ten week blocks, each labelled with the years of its first and last
            // week. For example, with ModWeekBits of 10 each block spans 1024 weeks, so entry i
            // starts at (base/1024 + i)*1024, where base is the week of the zero decomposition.
            Dictionary<int, string> comboDict = new Dictionary<int, string>();
            for (int i = 0; i < 10; i++)
            {
                TimeDecomposition td = new TimeDecomposition(gnssType, 0, 0);
                int cnt = 1 << td.ModWeekBits;
                int start = (td.Week / cnt + i) * cnt;
                int end = start + cnt;
                // Stops before any block whose end would reach MaxWeek, so the combo can hold
                // fewer than ten entries.
                if (end >= td.MaxWeek)
                {
                    break;
                }

                TimeDecomposition tdStart = new TimeDecomposition(gnssType, start, 0);
                TimeDecomposition tdEnd = new TimeDecomposition(gnssType, end, 0);

                string str = $"{i}: {tdStart.Year} - {tdEnd.Year}";
                comboDict[i] = str;
            }

            modWeekEpochComboBinder = new ComboBinder<int>(yearsRange, comboDict, yearsRange.BindingContext);
            // Starts with the full week editable and seconds entered as seconds of week.
            SetEditMode(WeekEditMode.Full);
            SetSecondsEditMode(SecondsEditMode.SecondsOfWeek);
        }

        /// <summary>
        /// Full makes only Week editable; Mod makes only ModWeek and the years combo editable; any
        /// other value locks all three.
        /// </summary>
        public void SetEditMode(WeekEditMode mode)
        {
            editMode = mode;
            bool fullMode = editMode == WeekEditMode.Full;
            bool modMode = editMode == WeekEditMode.Mod;
            YearsRange.Enabled = modMode;
            Week.ReadOnly = !fullMode;
            ModWeek.ReadOnly = !modMode;
            if (ModWeek2 != null)
            {
                ModWeek2.ReadOnly = true;
            }
        }

        public void SetSecondsEditMode(SecondsEditMode mode)
        {
            secondsEditMode = mode;
            bool sowMode = secondsEditMode == SecondsEditMode.SecondsOfWeek;
            bool sohMode = secondsEditMode == SecondsEditMode.HourOfWeekSecondOfHour;
            if (Sow != null)
            {
                Sow.ReadOnly = !sowMode;
            }

            // How and Soh are switched only when both are present.
            if (How != null && Soh != null)
            {
                How.ReadOnly = !sohMode;
                Soh.ReadOnly = !sohMode;
            }
        }

        public void SetRefTime(RefTime rf)
        {
            try
            {
                TimeDecomposition td = new TimeDecomposition(gnssType, rf.Time);
                int fullWeekCnt = 1 << td.ModWeekBits;
                // Index of the rollover block; for example, with ModWeekBits of 10, week 2100
                // gives 2100/1024 = 2, which matches the combo index built in the constructor.
                int weeksEpoch = td.Week / fullWeekCnt;

                modWeekEpochComboBinder.SetCurrent(weeksEpoch);

                Week.Text = td.Week.ToString();
                ModWeek.Text = td.ModWeek.ToString();
                if (ModWeek2 != null)
                {
                    // Shows only the low eight bits of the modulo week.
                    ModWeek2.Text = (td.ModWeek & 0xFF).ToString();
                }

                string dayOfWeekStr = null;
                // Adds a day name for GPS only, by casting Dow to DayOfWeek, so 0 reads as Sunday.
                if (gnssType == GnssType.Gps)
                {
                    DayOfWeek dow = (DayOfWeek) td.Dow;
                    dayOfWeekStr = dow.ToString();
                }

                string daystr = string.Empty;
                if (dayOfWeekStr != null)
                {
                    daystr = $" ({dayOfWeekStr})";
                }


                Dow.Text = td.Dow + daystr;
                Sow.Text = td.Sow.ToString();
                if (How != null && Soh != null)
                {
                    How.Text = td.How.ToString();
                    Soh.Text = td.Soh.ToString();
                }
            }
            catch (TimeCalculationError)
            {
                // When the time cannot be broken down, these five controls are marked unavailable;
                // How and Soh keep their old text.
                Utils.SetTimeNotAvailableInControls( Week, ModWeek, ModWeek2, Dow, Sow);
            }
        }

        private void OnButtonClick()
        {
            // With no subscriber, nothing is parsed.
            if (RefTimePropagate != null)
            {
                TimeDecomposition td = null;

                int week;
                if (editMode == WeekEditMode.Full)
                {
                    // int.Parse throws on non-numeric text; the catch below handles only
                    // TimeCalculationError.
                    week = int.Parse(Week.Text);
                }
                else if (editMode == WeekEditMode.Mod)
                {
                    int fullWeekCnt = 1 << new TimeDecomposition(gnssType, 0, 0).ModWeekBits;
                    int weeksEpoch = modWeekEpochComboBinder.GetCurrent();
                    int modWeek = int.Parse(ModWeek.Text);
                    // Rebuilds the full week from the block index and the modulo week; for
                    // example, block 2 and modulo week 52 with 1024 weeks per block give 2*1024+52
                    // = 2100.
                    week = fullWeekCnt * weeksEpoch + modWeek;
                }
                else
                {
                    throw new NotImplementedException();
                }


                double secondsOfWeek;
                if (secondsEditMode == SecondsEditMode.SecondsOfWeek)
                {
                    secondsOfWeek = DblConverter.ParseThrowable(Sow.Text);
                }
                else if (secondsEditMode == SecondsEditMode.HourOfWeekSecondOfHour)
                {
                    // Converts hour of week at 3600 seconds per hour; for example, 5 hours and 120
                    // s give 18120 s.
                    secondsOfWeek = DblConverter.ParseThrowable(How.Text) * 3600 + DblConverter.ParseThrowable(Soh.Text);
                }
                else
                {
                    throw new NotImplementedException();
                }

                try
                {
                    td = new TimeDecomposition(gnssType, week, secondsOfWeek);
                }
                catch (TimeCalculationError e)
                {
                    // After the error box, td stays null, so no event is raised.
                    MsgBox.Error(e, $"Entered date/time is not representable for current GNSS (Week: {week}, seconds of week: {secondsOfWeek}, GNSS: {gnssType})");
                }

                if (td != null)
                {
                    // Only Time is set on the new RefTime.
                    RefTime rt = new RefTime();
                    rt.Time = td.Time;
                    RefTimePropagate(rt);
                }
            }
        }
    }
}

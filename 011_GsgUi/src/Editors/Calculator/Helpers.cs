/*
 * Holds calculator pieces shared across editors. RefTime carries a DateTime between editors.
 * CivilTime is a date/time entry with an extra offset in seconds: its button raises
 * RefTimePropagate and records the sent time in a recent-times menu, and SetRefTime splits an
 * incoming time back into picker value and offset. EditModeMenuLogic turns a ContextMenuStrip into
 * a checked, one-of-many mode selector that raises EditModeChanged when the choice changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Converters;

namespace GsgUi.Editors.Calculator
{
	class RefTime
	{
		public DateTime Time;
	}
    
    class CivilTime
    {
		public event Action<RefTime> RefTimePropagate;

		private const string setAsRefTimeLabel = "Set as reference time";

        private readonly DateTimePicker calendar;
        private readonly Button setAsRefButton;
		private readonly TextBox offsetSeconds;
        
        public CivilTime(FieldTupleControl fieldTupleControl)
        {
            calendar = new DateTimePicker();
            string fmt = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
            calendar.Format = DateTimePickerFormat.Custom;
            calendar.CustomFormat = fmt;

            var menu = new ContextMenuStrip();
            var timesHistoryMenuLogic = new ListMenuLogic<DateTime>(menu, null);
            timesHistoryMenuLogic.SetTitleItem("Recent times:");
            timesHistoryMenuLogic.ItemSelected += (dateTime) => calendar.Value = dateTime;
            // The history list is copied into the menu each time it opens, so the menu always
            // shows the current contents.
            menu.Opening += (o, e) => timesHistoryMenuLogic.SetItems(lastDateTimes.ToList());

            fieldTupleControl.AddControl("Date and time", calendar, FieldTupleControl.CreateMenuButton(menu));

			offsetSeconds = fieldTupleControl.AddTextBox("Additional offset (s)", false);

            setAsRefButton = new Button();
            setAsRefButton.Text = setAsRefTimeLabel;
            fieldTupleControl.AddControl(null, setAsRefButton, null);
            setAsRefButton.Click += (o, e) => OnButtonClick();
        }

		private void OnButtonClick()
		{
			// With no subscriber the click does nothing, and no history entry is recorded.
			if (RefTimePropagate != null)
			{
				var rf = new RefTime();
				var time = calendar.Value;
				if (!string.IsNullOrEmpty(offsetSeconds.Text))
				{
					// An empty offset box means zero; any other text goes through ParseThrowable.
					time = time.AddSeconds(DblConverter.ParseThrowable(offsetSeconds.Text));
				}
				rf.Time = time;
				RefTimePropagate(rf);
                // History is updated after the subscribers have run, with the offset already
                // applied.
                UpdateDateTimesHistory(rf.Time);
            }
        }

		public void SetRefTime(RefTime rf)
		{
			double offset = 0.0;
			if (!string.IsNullOrEmpty(offsetSeconds.Text))
			{
				offset = DblConverter.ParseThrowable(offsetSeconds.Text);
			}
			// The current offset only chooses which whole second lands in the picker; the
			// remainder becomes the new offset. Example, if the helper drops sub-second parts:
			// rf.Time 12:00:00.7 with offset 2 gives 11:59:58.7, the picker gets 11:59:58 and the
			// offset box 2.7.
			var dt = TalriTiaAppUtilities.Units.TimeUtils.DiscardFractionalSeconds(rf.Time.AddSeconds(-offset));
			var additionalOffset = (rf.Time - dt).TotalSeconds;
			calendar.Value = dt;
			offsetSeconds.Text = additionalOffset.ToString();
		}

        private void UpdateDateTimesHistory(DateTime dt)
        {
            // Keeps the list most-recent-first without duplicates: a repeated time moves to the
            // front, and a new one is added there with the oldest dropped once the list exceeds
            // 10.
            if (lastDateTimes.Contains(dt))
            {
                lastDateTimes.Remove(dt);
                lastDateTimes.AddFirst(dt);
            }
            else
            {
                lastDateTimes.AddFirst(dt);
                if (lastDateTimes.Count > 10)
                {
                    lastDateTimes.RemoveLast();
                }
            }
        }

        private LinkedList<DateTime> lastDateTimes = new LinkedList<DateTime>();
    }

    class EditModeMenuLogic<EditMode>
	{
		public EditModeMenuLogic(ContextMenuStrip menu)
		{
			this.menu = menu;
			menuItemToEditModeBinding = new Dictionary<EditMode, ToolStripMenuItem>();
		}

		public event Action<EditMode> EditModeChanged;
		
		public void AddEditMode(EditMode itemEditMode, string editModeLabel)
		{
			// A separator is placed before the first mode item only when the menu already holds
			// other items.
			if (menuItemToEditModeBinding.Count == 0 && menu.Items.Count != 0)
			{
				menu.Items.Add(new ToolStripSeparator());
			}
			var menuItem = new ToolStripMenuItem(editModeLabel);
			menu.Items.Add(menuItem);
			menuItem.Click += OnClick;
			menuItemToEditModeBinding.Add(itemEditMode, menuItem);
			// Refreshes check marks for the current mode, which starts as default(EditMode); for
			// an enum, the zero-valued item is checked once it is added.
			UpdateMenusForEditMode(editMode);
		}
		
		private void OnClick(object sender, EventArgs e)
		{
			// Finds the mode whose menu item is the sender, by reference. If none matches,
			// FirstOrDefault yields default(EditMode).
			var newEditMode = menuItemToEditModeBinding.FirstOrDefault((kvPair) => object.ReferenceEquals(kvPair.Value, sender)).Key;
			SetEditMode(newEditMode);
		}

		private void SetEditMode(EditMode newEditMode)
		{
			// Check marks are refreshed on every click, but EditModeChanged fires only when the
			// mode actually changes.
			UpdateMenusForEditMode(newEditMode);
			if (!object.Equals(newEditMode, editMode))
			{
				editMode = newEditMode;
				if (EditModeChanged != null)
				{
					EditModeChanged(newEditMode);
				}
			}
		}

		private void UpdateMenusForEditMode(EditMode mode)
		{
			foreach(var item in menuItemToEditModeBinding)
			{
				item.Value.Checked = object.Equals(item.Key, mode);
			}
		}

		private readonly ContextMenuStrip menu;
		private EditMode editMode;
		private Dictionary<EditMode, ToolStripMenuItem> menuItemToEditModeBinding;
	}
}

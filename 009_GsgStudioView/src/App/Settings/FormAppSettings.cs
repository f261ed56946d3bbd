using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.PropGridEx;
using TalriTiaAppUtilities.Translation;
using GsgStudioView.Translation;

namespace GsgStudioView.App.Settings
{
    /// <summary>
    /// Tools > Settings: the settings pages in one property grid. The pages load the settings when
    /// the window opens and store them back only on OK.
    /// </summary>
    internal class FormAppSettings : Form
    {
        private readonly PropertyGrid _grid;
        private readonly List<SettingsCategory> _categories;

        public FormAppSettings()
        {
            Text = StudioViewTranslation.TitleAppSettings();
            Size = new Size(600, 500);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;

            _grid = new PropertyGrid { Dock = DockStyle.Fill };
            var wrapper = new PropGridWrapper(_grid);
            // Each page adds its rows to the grid as it is made.
            _categories = new List<SettingsCategory>
            {
                new SettingsCategoryGeneral(wrapper),
                new SettingsCategoryScenario(wrapper),
                new SettingsCategoryTrajectory(wrapper),
                new SettingsCategoryEmulator(wrapper)
            };

            var buttonOk = new Button { Text = CommonTranslation.OK(), DialogResult = DialogResult.OK, Width = 90 };
            var buttonCancel = new Button { Text = CommonTranslation.Cancel(), DialogResult = DialogResult.Cancel, Width = 90 };
            buttonOk.Click += OnOk;
            var buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                FlowDirection = FlowDirection.RightToLeft,
                AutoSize = true,
                Padding = new Padding(6)
            };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOk);

            Controls.Add(_grid);
            Controls.Add(buttons);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _categories.ForEach(category => category.Load());
            _grid.Refresh();
        }

        private void OnOk(object sender, EventArgs e)
        {
            // Commits a value still being typed in the grid before the pages read it.
            _grid.Focus();
            _categories.ForEach(category => category.Save());
        }
    }
}

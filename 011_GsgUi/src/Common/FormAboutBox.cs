using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.Translation;
using WelleVia.Utils.Security;
using GsgUi.Translation;

namespace GsgUi.Common
{
	/// <summary>
	/// The About box: product, version and copyright, the given description, the registration
	/// state (when registration is required) and the third-party libraries' acknowledgments.
	/// </summary>
	public class FormAboutBox : Form
	{
		public FormAboutBox(string description, string acknowledgments)
		{
			string product = AppInfo.GetAppProductName();
			Text = CommonTranslation.MenuItemAboutProgram() + " " + product;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			var layout = new TableLayoutPanel
			{
				AutoSize = true,
				ColumnCount = 1,
				Dock = DockStyle.Fill,
				Padding = new Padding(10),
			};

			var labelProduct = NewLabel(product + "  " + CommonTranslation.Version() + " " + AppInfo.GetAppVersion());
			labelProduct.Font = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold);
			layout.Controls.Add(labelProduct);
			layout.Controls.Add(NewLabel(AppInfo.GetAppCopyright()));
			layout.Controls.Add(NewLabel(description));
			if (SecurityManager.IsRegistrationRequired())
			{
				layout.Controls.Add(NewLabel(SecurityManager.IsRegistered()
					? GsgUiTranslation.AboutRegistration() + ": " + CommonTranslation.OK()
					: GsgUiTranslation.AboutRegistrationNotOk()));
			}

			layout.Controls.Add(NewLabel(GsgUiTranslation.ThirdPartyLibrariesInfoLink()));
			layout.Controls.Add(new TextBox
			{
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Vertical,
				Size = new Size(420, 120),
				Text = acknowledgments,
			});

			var buttonOk = new Button
			{
				Anchor = AnchorStyles.Right,
				DialogResult = DialogResult.OK,
				Text = CommonTranslation.OK(),
			};
			layout.Controls.Add(buttonOk);
			AcceptButton = buttonOk;
			CancelButton = buttonOk;

			Controls.Add(layout);
		}

		static Label NewLabel(string text)
		{
			return new Label
			{
				AutoSize = true,
				MaximumSize = new Size(420, 0),
				Margin = new Padding(3, 3, 3, 6),
				Text = text,
			};
		}
	}
}

using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.Translation;
using WelleVia.Utils.Security;
using GsgUi.Translation;

namespace GsgUi.Common
{
	/// <summary>
	/// Start page of the main frame: what the program does, with links to open a file and to start
	/// the uploader (the one tool left in the restricted mode, where opening files is off).
	/// </summary>
	public class FormAppTipsBox : FormBase
	{
		public FormAppTipsBox()
			: base(false)
		{
			string product = AppInfo.GetAppProductName();
			Text = GsgUiTranslation.TitleTipsBox();
			BackColor = SystemColors.Window;

			var layout = new FlowLayoutPanel
			{
				Dock = DockStyle.Fill,
				FlowDirection = FlowDirection.TopDown,
				WrapContents = false,
				AutoScroll = true,
				Padding = new Padding(20),
			};

			var labelProduct = new Label { AutoSize = true, Text = product };
			labelProduct.Font = new Font(Font.FontFamily, Font.Size * 2, FontStyle.Bold);
			layout.Controls.Add(labelProduct);
			layout.Controls.Add(new Label
			{
				AutoSize = true,
				MaximumSize = new Size(600, 0),
				Margin = new Padding(3, 10, 3, 20),
				Text = string.Format(GsgUiTranslation.AboutDescription(), product),
			});

			var linkOpen = NewLink(CommonTranslation.MenuItemOpen(), () => GsgUiServices.OpenFile());
			linkOpen.Enabled = !SecurityManager.IsExpired();
			layout.Controls.Add(linkOpen);
			layout.Controls.Add(NewLink(GsgUiTranslation.StartUploaderTool(),
				() => GsgUiServices.InvokeLauncher(LauncherRegistration.Id.Uploader)));

			Controls.Add(layout);
		}

		static LinkLabel NewLink(string text, System.Action action)
		{
			var link = new LinkLabel { AutoSize = true, Margin = new Padding(3, 6, 3, 6), Text = text };
			link.LinkClicked += (o, e) => action();
			return link;
		}
	}
}

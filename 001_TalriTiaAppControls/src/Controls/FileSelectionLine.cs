/*
 * A user control that puts a read-only path text box beside a browse button and hands both to
 * FileSelectionLineLogic in open mode; Clear and ShowFileSelectionDialog just forward to that
 * logic.
 */
namespace TalriTiaAppControls.Controls
{
	public partial class FileSelectionLine : System.Windows.Forms.UserControl
	{
		private FileSelectionLineLogic logic;

		public FileSelectionLine()
		{
			this.InitializeComponent();
			this.logic = new FileSelectionLineLogic(
				this.textBoxSrcPath,
				this.buttonSrcPath,
				FileSelectionLineLogic.DialogMode.Open);

			if (TalriTiaAppControls.General.IdeParams.IsDesignMode())
			{
				return;
			}

			this.Localize();
		}

		private void Localize() {
		}

		public void Clear()
		{
			this.logic.Clear();
		}

		public void ShowFileSelectionDialog()
		{
			this.logic.ShowBrowseDialog();
		}
	}
}

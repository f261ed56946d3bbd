/*
 * Runs a two-pane file manager: a device pane and a PC pane, each a FileManagerPanel joining a
 * list view, a path box and a status label with its own file backend. The list that last got focus
 * is the active panel; copy always goes from it to the other panel. Buttons, function keys,
 * double-click and drag-drop all end in the same handlers, which check the matching button's
 * Enabled state. UpdateButtonsEnableState therefore has to run after every focus, selection,
 * rename or directory change. The PC path is loaded from settings at construction and saved on
 * closing, when the device is also disconnected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalriTiaAppControls.ListViewEx;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using WelleVia.Remote.FileManagement;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Properties;
using GsgUi.Remote.Connections;
using GsgUi.Translation;

namespace GsgUi.Remote.FileManagement {
	public partial class FormFileManager : FormBase {
		private readonly FileManagerPanel _panelDev;
		private readonly FileManagerPanel _panelPc;
		/// <summary>
		/// The task objects are created once and reused for every operation, each taking the panels
		/// it works on as arguments.
		/// </summary>
		private readonly FileManagerTaskEdit _taskEdit = new FileManagerTaskEdit();
		private readonly FileManagerTaskCopy _taskCopy = new FileManagerTaskCopy();
		private readonly FileManagerTaskDelete _taskDelete = new FileManagerTaskDelete();
		private readonly FileManagerTaskRename _taskRename = new FileManagerTaskRename();

		/// <summary>
		/// Localize runs after InitializeComponent because it overwrites the designer's column and
		/// button texts.
		/// </summary>
		public FormFileManager() : base( true ) {
			InitializeComponent();
			Localize();

			_panelPc = new FileManagerPanel( listViewPc, textBoxPc, labelPcStatus, new FileManagerPc() );
			_panelDev = new FileManagerPanel( listViewDev, textBoxDev, labelDevStatus, new FileManagerDev() );
			// When the device link drops, the title loses the address and version shown by
			// Connect, and the device list is emptied.
			_panelDev.FileMgr.Disconnected += () => {
				Text = GsgUiTranslation.TitleFileManager();
				_panelDev.Clear();
			};
			string s = AppSettings.Remote.FileMgrPcPath.Value;
			_panelPc.FileMgr.SetCurrentDirectory( s );
			RefreshPanel( _panelPc );
		}

		private void Localize() {
			Text = GsgUiTranslation.TitleFileManager();

			columnDevHdrName.Text = columnPcHdrName.Text = CommonTranslation.Name();
			columnDevHdrSize.Text = columnPcHdrSize.Text = CommonTranslation.Size();
			columnDevHdrType.Text = CommonTranslation.Type();
			columnPcHdrDate.Text = CommonTranslation.Date();

			buttonRename.Text = "F2 " + CommonTranslation.Rename();
			buttonEdit.Text = "F4 " + CommonTranslation.Edit();
			buttonCopy.Text = "F5 " + CommonTranslation.Copy();
			buttonDelete.Text = "F8 " + CommonTranslation.Delete();
		}

		/// <summary>
		/// Button states are recomputed after reloading because the listing, and so the selection,
		/// may have changed.
		/// </summary>
		private void RefreshPanel( FileManagerPanel panel ) {
			Cursor = Cursors.WaitCursor;
			panel.Update();
			UpdateButtonsEnableState();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Until the device list has been selected, the PC panel counts as active.
		/// </summary>
		private FileManagerPanel GetActivePanel() {
			return _panelDev.IsSelected() ? _panelDev : _panelPc;
		}

		private FileManagerPanel GetNotActivePanel() {
			return GetActivePanel() == _panelDev ? _panelPc : _panelDev;
		}

		/// <summary>
		/// While a label edit is running, all four action buttons are off; the device refresh
		/// button follows only the connection state.
		/// </summary>
		private void UpdateButtonsEnableState() {
			if ( GetActivePanel().FilesView.IsRenaming ) {
				buttonRename.Enabled = buttonEdit.Enabled =
				buttonCopy.Enabled = buttonDelete.Enabled = false;
			} else {
				FileManagerPanel panelActive = GetActivePanel();
				FileManagerPanel panelNotActive = GetNotActivePanel();
				List<FileManagerItem> lSelected = panelActive.FilesView.GetSelectedFiles();
				// Edit is offered only for a single item in the PC pane.
				buttonEdit.Enabled = GetActivePanel() == _panelPc && lSelected.Count == 1;
				buttonRename.Enabled = lSelected.Count == 1;
				// Mono begins a label edit in the mouse-down on a selected item, and a BeforeLabelEdit
				// that cancels it pumps messages there (the mouse-up runs inside, ItemsMouseDown then
				// fails); so the lists edit labels only while Rename is possible.
				listViewDev.LabelEdit = listViewPc.LabelEdit = buttonRename.Enabled;
				buttonDelete.Enabled = lSelected.Count > 0;
				buttonCopy.Enabled = lSelected.Count > 0;
				// Copy needs a selection, a connected device and a target directory that is
				// neither "./" nor under "./observ"; each &= can only turn it off.
				buttonCopy.Enabled &= _panelDev.FileMgr.IsConnected();
				string pnsStr = panelNotActive.FileMgr.GetCurrentDirectory();
				buttonCopy.Enabled &= !pnsStr.Equals( "./" );
				buttonCopy.Enabled &= !pnsStr.StartsWith( "./observ" );
			}

			buttonRefreshDevFiles.Enabled = _panelDev.FileMgr.IsConnected();
		}

		/// <summary>
		/// With showDialog true, cancelling the connections dialog aborts. Either way the active
		/// connection comes from the connection manager, and nothing happens if there is none.
		/// </summary>
		private void Connect( bool showDialog ) {
			if ( showDialog ) {
				var dlg = new FormConnections(false, AddressType.Undefined);
				if ( dlg.ShowDialog() != DialogResult.OK ) {
					return;
				}
			}

			ConnectionInfo connection = RemoteClassFactory.GetConnectionManager().GetActiveConnection();
			if ( connection == null ) {
				return;
			}

			Cursor = Cursors.WaitCursor;
			string addr = connection.GetAddress();
			try {
				string devVer = _panelDev.FileMgr.Connect( addr, AppSettings.Remote.ConnectionTimeOut.Value );
				// The title becomes the address followed by the string returned by Connect.
				Text = string.Format( "{0} - {1}", addr, devVer );
				RefreshPanel( _panelDev );
			} catch ( Exception ex ) {
				// A failed connect is reported in a message box; the cursor is still reset
				// afterwards.
				MsgBox.Error( this, ex, null );
			}

			Cursor = Cursors.Default;
		}

		private void OnConnect( object sender, EventArgs e ) { Connect( true ); }
		private void OnButtonRefreshDevFiles( object sender, EventArgs e ) { RefreshPanel( _panelDev ); }
		private void OnButtonRefreshPcFiles( object sender, EventArgs e ) { RefreshPanel( _panelPc ); }

		private void OnChangePcRoot( object sender, EventArgs e ) {
			// The folder dialog opens at the PC pane's current directory.
			var dlg = new FolderBrowserDialog {
				SelectedPath = _panelPc.FileMgr.GetCurrentDirectory()
			};
			if ( dlg.ShowDialog() != DialogResult.OK ) {
				return;
			}

			_panelPc.FileMgr.SetCurrentDirectory( dlg.SelectedPath );
			RefreshPanel( _panelPc );
		}

		private void OnBeforeLabelEdit( object sender, LabelEditEventArgs e ) {
			// Edits are refused unless Rename is possible. An accepted edit marks the panel as
			// renaming, so the next line disables the action buttons.
			e.CancelEdit = !buttonRename.Enabled;
			if ( e.CancelEdit ) {
				return;
			}

			GetActivePanel().FilesView.RenameBegin();
			UpdateButtonsEnableState();
		}

		private void OnAfterLabelEdit( object sender, LabelEditEventArgs e ) {
			// The rename task applies the edited label; the following call re-enables the buttons
			// when the panel is no longer renaming.
			_taskRename.Rename( GetActivePanel(), e );
			UpdateButtonsEnableState();
		}

		private void OnButtonRename( object sender, EventArgs e ) {
			List<FileManagerItem> lSelected = GetActivePanel().FilesView.GetSelectedFiles();
			if ( !buttonRename.Enabled || lSelected.Count != 1 ) {
				return;
			}
			// This only opens the in-place editor; the rename itself happens in OnAfterLabelEdit.
			GetActivePanel().FilesView.Find( lSelected[0].Name ).BeginEdit();
		}

		private void OnButtonCopy( object sender, EventArgs e ) {
			// The Enabled checks in these handlers matter because keys and drag-drop call them
			// directly, bypassing the disabled buttons.
			if ( !buttonCopy.Enabled ) {
				return;
			}
			_taskCopy.Copy( GetActivePanel(), GetNotActivePanel() );
		}

		private void OnButtonEdit( object sender, EventArgs e ) {
			if ( !buttonEdit.Enabled ) {
				return;
			}
			_taskEdit.Edit( GetActivePanel() );
		}

		private void OnButtonDelete( object sender, EventArgs e ) {
			if ( !buttonDelete.Enabled ) {
				return;
			}
			_taskDelete.Delete( GetActivePanel() );
			UpdateButtonsEnableState();
		}

		private void OnFormSizeChanged( object sender, EventArgs e ) {
			// The device pane's Size and Type columns are set to 75; the PC pane's Date column is
			// wider at 115.
			ListViewSizer.ResizeColumns( listViewDev, new[] {-1, 75, 75} );
			ListViewSizer.ResizeColumns( listViewPc, new[] {-1, 75, 115} );
		}

		private void OnLvPreviewKeyDown( object sender, PreviewKeyDownEventArgs e ) {
			// Keys are ignored during a label edit, so F2, Back or Delete typed there do not act
			// on files.
			if ( GetActivePanel().FilesView.IsRenaming ) {
				return;
			}

			if ( e.KeyCode == Keys.Back ) {
				// Back appends ".." to the current directory, for example "logs/" becomes
				// "logs/..", and leaves resolving it to the file manager.
				string newDir = GetActivePanel().FileMgr.GetCurrentDirectory() + "..";
				GetActivePanel().FileMgr.SetCurrentDirectory( newDir );
				RefreshPanel( GetActivePanel() );
			} else if ( e.KeyCode == Keys.Return ) {
				OnLvDoubleClick( null, null );
			} else if ( e.KeyCode == Keys.F2 ) {
				OnButtonRename( null, null );
			} else if ( e.KeyCode == Keys.F4 ) {
				OnButtonEdit( null, null );
			} else if ( e.KeyCode == Keys.F5 ) {
				OnButtonCopy( null, null );
			} else if ( e.KeyCode == Keys.F8 || e.KeyCode == Keys.Delete ) {
				OnButtonDelete( null, null );
			}
		}

		private void OnLvDoubleClick( object sender, EventArgs e ) {
			// GetSelected is used here, not GetSelectedFiles, and only the first selected item is
			// acted on.
			List<FileManagerItem> lSelected = GetActivePanel().FilesView.GetSelected();
			if ( lSelected.Count == 0 ) {
				return;
			}

			FileManagerItem item = lSelected[0];
			if ( item.IsDirectory ) {
				string newDir = GetActivePanel().FileMgr.GetCurrentDirectory() + item.Name;
				GetActivePanel().FileMgr.SetCurrentDirectory( newDir );
				RefreshPanel( GetActivePanel() );
			} else {
				// Opening a file goes through the Edit checks, so it only does something on the PC
				// pane with a single selection.
				OnButtonEdit( null, null );
			}
		}

		private void OnLvEnter( object sender, EventArgs e ) {
			// Focus decides the active panel: the list that was entered is selected and the other
			// is deselected.
			_panelDev.Select( sender == listViewDev );
			_panelPc.Select( sender == listViewPc );
			UpdateButtonsEnableState();
		}

		private void OnLvKeyUp( object sender, KeyEventArgs e ) { UpdateButtonsEnableState(); }
		private void OnLvMouseUp( object sender, MouseEventArgs e ) { UpdateButtonsEnableState(); }

		private void OnItemDrag( object sender, ItemDragEventArgs e ) {
			if ( buttonCopy.Enabled ) {
				// The drag payload is just the source panel's hash code as an int, and dragging
				// only starts if Copy is currently possible.
				DoDragDrop( GetActivePanel().GetHashCode(), DragDropEffects.Copy );
			}
		}

		private void OnDragOverDev( object sender, DragEventArgs e ) {
			object data = e.Data.GetData( typeof (int) );
			// Each list accepts a drop only from the other panel, so dragging within the same list
			// shows no copy effect.
			if ( data != null && data.Equals( _panelPc.GetHashCode() ) ) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void OnDragOverPc( object sender, DragEventArgs e ) {
			object data = e.Data.GetData( typeof (int) );
			if ( data != null && data.Equals( _panelDev.GetHashCode() ) ) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// A drop runs the normal copy, from the active (source) panel to the other one.
		/// </summary>
		private void OnDragDrop( object sender, DragEventArgs e ) { OnButtonCopy( null, null ); }

		private void OnFormClosing( object sender, FormClosingEventArgs e ) {
			// The PC directory is saved before disconnecting, so the next window opens in the same
			// place.
			AppSettings.Remote.FileMgrPcPath.Value = _panelPc.FileMgr.GetCurrentDirectory();
			_panelDev.FileMgr.Disconnect();
		}

		private void OnFormShown( object sender, EventArgs e ) {
			int value = AppSettings.General.AutoconnectToLastUnit.Value;
			// A setting of zero or less disables auto-connect; otherwise the saved active
			// connection is used without showing the dialog.
			if ( value <= 0 ) {
				return;
			}
			Connect( false );
		}
	}
}

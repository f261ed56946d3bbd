/*
 * Opens one kind of form through a factory and follows the instances that have been shown. It
 * drives a toolbar button and a menu item from them. The button is checked and forced visible
 * while any form is open. When the last form closes, the button's visibility at the first open is
 * restored. With forms open, hovering or clicking the button shows an EditorsPreviewToolTip of
 * their snapshots plus a tile that opens a new form. A second click closes a tooltip that a click
 * opened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GsgUi.Properties;
using GsgUi.Translation;

namespace GsgUi.Common
{
	public class FormLauncher
	{
		enum ToolTipCause
		{
			Unknown,
			MouseHover,
			Click,
		}

		#region Data

		readonly Func<string, FormBase> createFormFunc;
		readonly ToolStripMenuItem menuItem;
		readonly ToolStripButton toolButton;

		readonly List<FormBase> openedForms = new List<FormBase>();

		/// <summary>
		/// Null until a form is first shown; while null, closing the last form leaves the button's
		/// visibility unchanged.
		/// </summary>
		bool? buttonInitiallyHidden;

		EditorsPreviewToolTip currentToolTip;
		/// <summary>
		/// Records whether the open tooltip came from a hover or a click, so that a click toggles
		/// only a click-opened tooltip.
		/// </summary>
		ToolTipCause toolTipCause = ToolTipCause.Unknown;

		#endregion Data

		public FormLauncher(Func<string, FormBase> createFormFunc, ToolStripMenuItem menuItem = null, ToolStripButton toolbarButton = null)
		{
			if (createFormFunc == null) throw new ArgumentNullException(nameof(createFormFunc));

			this.createFormFunc = createFormFunc;
			this.menuItem = menuItem;

			this.toolButton = toolbarButton;
			if (null != toolButton)
			{
				toolButton.MouseHover += OnToolButtonHover;
				toolButton.Click += OnToolButtonClick;
				toolButton.DoubleClickEnabled = true;
				toolButton.DoubleClick += OnToolButtonDoubleClick;
				toolButton.CheckOnClick = false;
				toolButton.Checked = false;
			}

			if (null != this.menuItem)
				this.menuItem.Click += OnMenuItemInvokation;
		}

		#region Public Interface

		/// <summary>
		/// The factory may return null; such results are neither tracked nor shown in the tooltip.
		/// </summary>
		public FormBase Invoke(string path = null)
		{
			var ret = createFormFunc(path);
			if (null != ret) TrackForm(ret);
			return ret;
		}

		#endregion Public Interface

		#region Event Handlers (Controls)

		private void OnMenuItemInvokation(object obj, EventArgs evArgs)
		{
			Invoke();
		}

		#region Mouse Events (Toolbar button)

		private void OnToolButtonHover(object sender, EventArgs e)
		{
			if (openedForms.Count > 0) ShowToolTip(ToolTipCause.MouseHover);
		}

		/// <summary>
		/// With no open forms a click opens one. A click on a tooltip that a click opened closes
		/// it. Otherwise the tooltip is shown, or a hover-opened one is switched to click mode, so
		/// the next click closes it.
		/// </summary>
		private void OnToolButtonClick(object sender, EventArgs e)
		{
			if (openedForms.Count == 0)
			{
				CloseToolTip();
				Invoke();
				return;
			}

			if (null != currentToolTip && toolTipCause == ToolTipCause.Click)
			{
				CloseToolTip();
				return;
			}

			ShowToolTip(ToolTipCause.Click);
		}

		private void OnToolButtonDoubleClick(object sender, EventArgs e)
		{
			CloseToolTip();
			Invoke();
		}

		#endregion

		#endregion

		#region Event Handlers (forms management)

		#region Subscribe to shown/closed events

		/// <summary>
		/// Counting starts at Shown rather than creation, so a form that is created but never shown
		/// does not appear in the tooltip.
		/// </summary>
		private void TrackForm(FormBase form)
		{
			form.Shown += (formObj, e) => OnFormOpenClosed(formObj, true);
			form.FormClosed += (formObj, e) => OnFormOpenClosed(formObj, false);
		}

		#endregion

		#region Track shown/closed events

		private void OnFormOpenClosed(object formObj, bool openNotClosed)
		{
			// The button's visibility is captured just before the first form is added, while the
			// count is still 0.
			if (openNotClosed && openedForms.Count == 0 && toolButton != null)
			{
				buttonInitiallyHidden = !toolButton.Visible;
			}

			FormBase form = formObj as FormBase;
			if (null == form) return;
			if (openNotClosed)
				openedForms.Add(form);
			else
				openedForms.Remove(form);

			UpdateButtonVisibility();
		}

		#endregion

		#region Button Visibility Control

		private void UpdateButtonVisibility()
		{
			if (null != toolButton)
			{
				if (openedForms.Count == 0)
				{
					toolButton.Checked = false;

					if (buttonInitiallyHidden.HasValue)
						toolButton.Visible = !buttonInitiallyHidden.Value;
				}
				else
				{
					toolButton.Checked = true;
					toolButton.Visible = true;
				}
			}
		}

		#endregion

		#region Preview Tooltip control

		EditorsPreviewToolTip CreateToolTip()
		{
			if (null == toolButton) return null;

			EditorsPreviewToolTip toolTip = new EditorsPreviewToolTip(toolButton);

			var tiles = new List<EditorsPreviewToolTip.TileItem>();

			// add tiles from the open forms
			foreach (var fm in openedForms)
			{
				var localEditor = fm;
				tiles.Add(new EditorsPreviewToolTip.TileItem()
				{
					Title = fm.Text,
					PreviewImage = fm.GetBitmap(),
					Current =
						(fm.IsMdiChild && ReferenceEquals(fm.MdiParent.ActiveMdiChild, fm))
						||
						ReferenceEquals(Form.ActiveForm, fm),
					ActivateAction = () =>
					{
						// A minimized form is restored before being brought forward, because
						// otherwise BringToFront would leave it minimized.
						if (localEditor.WindowState == FormWindowState.Minimized)
						{
							localEditor.WindowState = FormWindowState.Normal;
						}
						localEditor.BringToFront();
					},
				});
			}

			// add 'new window' tile
			tiles.Add(new EditorsPreviewToolTip.TileItem()
			{
				Title = GsgUiTranslation.OpenNewWindow(),
				PreviewImage = Resources.plus,
				ActivateAction = () => Invoke(),
			});

			toolTip.SetTiles(tiles);

			// Places the popup's top-left corner at the button's left edge, one tool strip height
			// below the strip's top, so it hangs under the toolbar.
			System.Drawing.Point screenPos = toolButton.Owner.PointToScreen(toolButton.Bounds.Location + new System.Drawing.Size(0, toolButton.Owner.Bounds.Size.Height));

			toolTip.StartPosition = FormStartPosition.Manual;
			toolTip.Location = screenPos;

			return toolTip;
		}

		private void ShowToolTip(ToolTipCause cause)
		{
			// An open tooltip is kept, and only its cause is updated.
			if (currentToolTip != null)
			{
				//update tooltip cause
				toolTipCause = cause;
				return;
			}

			CloseToolTip();

			currentToolTip = CreateToolTip();
			if (null != currentToolTip)
				currentToolTip.FormClosed += OnToolTipClosed;
			toolTipCause = cause;
			currentToolTip.Show();
		}

		private void CloseToolTip()
		{
			if (null != currentToolTip)
			{
				// Unsubscribing first stops OnToolTipClosed from running for this explicit close,
				// since the state is reset here.
				currentToolTip.FormClosed -= OnToolTipClosed;
				currentToolTip.Close();
				currentToolTip = null;
				toolTipCause = ToolTipCause.Unknown;
			}
		}

		/// <summary>
		/// Handles closes started by the tooltip itself, after a hide timeout or a tile click.
		/// </summary>
		private void OnToolTipClosed(object sender, EventArgs args)
		{
			currentToolTip = null;
			toolTipCause = ToolTipCause.Unknown;
		}

		#endregion

		#endregion
	}
}

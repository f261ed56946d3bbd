/*
 * Implements a borderless, non-activating popup that lays out a grid of clickable preview tiles
 * for a toolbar button. The caller calls SetTiles before Show: it sizes the grid from the tile
 * count and shrinks each preview to fit. On load, each item becomes a PictureBox whose bitmap is
 * drawn by CreateTileImage and redrawn on hover. A 200 ms poll enables a 300 ms hide timer
 * whenever the pointer is outside both the popup and its button. Clicking a tile runs its action
 * and closes the popup.
 */
using GsgUi.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static System.Math;

namespace GsgUi.Common
{
	/// <summary>
	/// The form sizes itself around a single FlowLayoutPanel of tiles, because AutoSize with
	/// GrowAndShrink lets the tile count set the popup's size.
	/// </summary>
	public class EditorsPreviewToolTip : Form
	{
		private const int AW_HIDE = 0x00010000;
		private const int AW_ACTIVATE = 0x00020000;
		private const int AW_BLEND = 0x00080000;

		const int previewAreaSpacing = 8;
		const int previewAreaToTextVerticalSpacing = 4;
		const int maxTileWidth = 200;
		const double defaultTileAspectRatio = 960d / 660d;

		const int defaultTilesInRowCount = 3;

		const int hideToolTipTimeout = 300;
		const int mousePositionCheckInterval = 200;
		const int fadeAnimationDuration = 150;
		const int textHeight = 20;

		const double defaultOpacity = 0.95;
		const float defaultTextFontEmSize = 9f;

		/// <summary>
		/// Both rectangles are tile-local and are recomputed by UpdateLayout; tileRect is the whole
		/// tile bitmap and previewAreaRect is the image slot above the title.
		/// </summary>
		Rectangle previewAreaRect;
		Rectangle tileRect;

		readonly Size maxToolTipSize = new Size(600, 300);
		readonly Color alexBlueColor = Color.FromArgb(46, 100, 145);

		int tilesInRow = defaultTilesInRowCount;

		readonly List<TileItem> items = new List<TileItem>();
		Timer mousePosCheckTimer = new Timer();
		Timer hideTimer = new Timer();

		readonly FlowLayoutPanel mainPanel;
		readonly ToolStripButton button;

		[DllImport("user32.dll", EntryPoint = "AnimateWindow")]
		private static extern int AnimateWindow(IntPtr hwand, int dwTime, int dwFlags);

		/// <summary>
		/// The fade is Windows' own; where user32 is missing (Mono) the window just shows or hides.
		/// </summary>
		private void Animate(int flags)
		{
			try { AnimateWindow(Handle, fadeAnimationDuration, flags); }
			catch (DllNotFoundException) { }
			catch (EntryPointNotFoundException) { }
		}

		public EditorsPreviewToolTip(ToolStripButton button)
		{
			this.button = button;

			ControlBox = false;
			Size = new Size(1, 1);

			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			FormBorderStyle = FormBorderStyle.FixedSingle;
			ShowInTaskbar = false;

			Opacity = defaultOpacity;
			BackColor = SystemColors.ControlLightLight;

			// Gives tileRect and previewAreaRect valid one-item values until SetTiles recomputes
			// them for the real count.
			UpdateLayout(1);

			mainPanel = CreatePanel();
			Controls.Add(mainPanel);

			mousePosCheckTimer.Tick += OnMousePositionTimerTick;
			mousePosCheckTimer.Interval = mousePositionCheckInterval;
			mousePosCheckTimer.Enabled = true;

			hideTimer.Interval = hideToolTipTimeout;
			// The tooltip closes once hideTimer has run a full interval while the pointer stayed
			// outside, so a brief exit does not dismiss it.
			hideTimer.Tick += (o, e) =>
			{
				if (hideTimer.Enabled) Close();
			};
		}

		/// <summary>
		/// Chooses the column count so that tiles of the default aspect ratio fill the 600x300
		/// bounds. For example, with count 10: sqrt(10*2/1.4545) = 3.71, rounded up to 4 columns,
		/// so tiles are 150x103. The preview slot is 150x83, inset by 8 on each side to 134x67 at
		/// offset (8,8).
		/// </summary>
		void UpdateLayout(int count)
		{
			double maxTooltipAspectRatio = (double)maxToolTipSize.Width / maxToolTipSize.Height;
			tilesInRow = 
				(int)Math.Ceiling(
					Math.Sqrt(
						(count*maxTooltipAspectRatio)/
						defaultTileAspectRatio));

			// compute the tile dimensions by the tile area width
			int tileWidth = (int)Math.Round((double) maxToolTipSize.Width / tilesInRow);
			tileWidth = Math.Min(tileWidth, maxTileWidth);
			tileRect = new Rectangle(0, 0, tileWidth, (int)Math.Round(tileWidth / defaultTileAspectRatio));

			previewAreaRect = new Rectangle(0, 0, tileRect.Width, tileRect.Height - textHeight);
			previewAreaRect.Inflate(-previewAreaSpacing, -previewAreaSpacing);
			// Very small tiles can make the inset negative, so each side is clamped to 1 pixel to
			// keep the later scale factors positive.
			if (previewAreaRect.Width <= 0) previewAreaRect.Width = 1;
			if (previewAreaRect.Height <= 0) previewAreaRect.Height = 1;
		}

		/// <summary>
		/// Needs the items from SetTiles and the tilesInRow value they produced, and runs from
		/// OnLoad.
		/// </summary>
		void CreateTiles()
		{
			int itemCounter = 0;

			foreach (var ti in items)
			{
				var tile = CreateTile(ti);
				mainPanel.Controls.Add(tile);

				++itemCounter;
				// A flow break after every tilesInRow-th control fixes the column count. With 3
				// columns, a zero-size panel is added after the 3rd tile and the break goes on
				// that panel; after the 6th tile, the break goes on the tile itself.
				if ((itemCounter%tilesInRow) == 0)
				{
					// hack: create a single-dimensional panel, if needed
					if (itemCounter <= tilesInRow)
					{
						var dummyPanel = new Panel()
						{
							Size = Size.Empty,
							Margin = Padding.Empty,
							Padding = Padding.Empty,
						};
						mainPanel.Controls.Add(dummyPanel);
					}
					mainPanel.SetFlowBreak(mainPanel.Controls[mainPanel.Controls.Count - 1], true);
				}
			}
		}

		#region Event Handlers

		protected override void OnLoad(EventArgs e)
		{
			CreateTiles();
			base.OnLoad(e);

			// Fade-in only runs when the form is fully opaque.
			if (Opacity >= 1d)
			{
				Animate(AW_BLEND);
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!e.Cancel)
			{
				// Both timers stop first, so no pending tick can call Close again while the form
				// closes.
				mousePosCheckTimer.Enabled = false;
				hideTimer.Enabled = false;

				if (Opacity >= 1d)
				{
					Animate(AW_HIDE | AW_BLEND);
				}
			}

			base.OnFormClosing(e);
		}

		/// <summary>
		/// Lets the popup appear without taking focus from the window the user is working in.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams ret = base.CreateParams;
				ret.ClassStyle |= AW_ACTIVATE;
				return ret;
			}
		}

		void OnMousePositionTimerTick(object sender, EventArgs e)
		{
			if (!mousePosCheckTimer.Enabled) return;

			Point mousePos = MousePosition;

			bool mouseInTooltip = this.Bounds.Contains(mousePos);
			// Converts the button's bounds from its owning tool strip's coordinates to screen
			// coordinates, so hovering back over the button also keeps the popup open.
			Rectangle parentToolbarScreenRect = button.Owner.RectangleToScreen(button.Bounds);
			bool mouseInParentToolbar = parentToolbarScreenRect.Contains(mousePos);

			hideTimer.Enabled = !mouseInTooltip && !mouseInParentToolbar;
		}

		#endregion

		#region Visual Layout

		public static Bitmap ResizeImage(Image image, int width, int height)
		{
			var destRect = new Rectangle(0, 0, width, height);
			var destImage = new Bitmap(width, height);
			destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

			using (var g = Graphics.FromImage(destImage))
			{
				g.CompositingMode = CompositingMode.SourceCopy;
				g.CompositingQuality = CompositingQuality.HighQuality;
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;

				using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
				{
					// Mirrored wrapping makes bicubic sampling past the image edges reuse edge
					// pixels, not transparent ones, so no faint border forms around the scaled
					// picture.
					wrapMode.SetWrapMode(WrapMode.TileFlipXY);
					g.DrawImage(
						image,
						destRect,
						0,
						0,
						image.Width,
						image.Height,
						GraphicsUnit.Pixel,
						wrapMode);
				}
			}

			return destImage;
		}

		/// <summary>
		/// Only shrinks, never enlarges, and keeps the aspect ratio. For example, a 268x200 picture
		/// in a 134x67 slot gives factors 0.5 and 0.335, so it becomes 90x67. A picture that
		/// already fits is returned as a clone.
		/// </summary>
		Image CreateSmallPreviewImage(Image picture)
		{
			if (null == picture) return null;

			double dx = (double)previewAreaRect.Width/ picture.Width;
			double dy = (double)previewAreaRect.Height / picture.Height;

			double dFactor = Min(dx, dy);

			if (dFactor < 1)
			{
				var drawingSize = new Size(
					(int) Math.Round(picture.Width*dFactor),
					(int)Math.Round(picture.Height * dFactor));

				return ResizeImage(picture, drawingSize.Width, drawingSize.Height);
			}

			return (Image)picture.Clone();
		}

		/// <summary>
		/// Renders the whole tile off-screen: the preview is centered in previewAreaRect with a
		/// 1-pixel frame around the slot, and the title is drawn below it. The current item uses a
		/// bold font; the current or hovered item gets the blue frame.
		/// </summary>
		Image CreateTileImage(string title, Image previewPic, bool current = false, bool mouseOver = false)
		{
			Font font = new Font(
					Font.FontFamily,
					defaultTextFontEmSize,
					current ? FontStyle.Bold : FontStyle.Regular);
			var colors = new ProfessionalColorTable();
			var borderWidth = 1;

			var bmp = new Bitmap(tileRect.Width, tileRect.Height);
			using (var g = Graphics.FromImage(bmp))
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				g.CompositingQuality = CompositingQuality.HighQuality;

				// This local value shadows the textHeight constant and is the measured height of
				// this title in this font; it sets only the text box height.
				var textHeight = (int)Ceiling(g.MeasureString(title, font).Height);

				// draw preview area

				if (null != previewPic)
				{
					// Centering works because CreateSmallPreviewImage has already fitted the
					// picture inside previewAreaRect.
					var centeredPos = new Rectangle(
						previewAreaRect.X + (previewAreaRect.Width - previewPic.Width) / 2,
						previewAreaRect.Y + (previewAreaRect.Height - previewPic.Height) / 2,
						previewPic.Width,
						previewPic.Height);

					g.DrawImage(previewPic, centeredPos);

					var pvRect = Rectangle.Inflate(previewAreaRect, borderWidth, borderWidth);

					if (mouseOver)
					{
						// draw
						var solidBrush = new SolidBrush(Color.FromArgb(5, Color.White));
						g.FillRectangle(solidBrush, centeredPos);
					}

					if (mouseOver || current)
						g.DrawRectangle(new Pen(alexBlueColor, borderWidth), pvRect);
					else
						g.DrawRectangle(new Pen(SystemColors.ActiveBorder, borderWidth), pvRect);
				}

				// draw text
				{
					var tRect = new Rectangle(
						previewAreaRect.Left, previewAreaRect.Bottom + previewAreaToTextVerticalSpacing,
						previewAreaRect.Width, textHeight);

					Color txtColor = Color.Black;

					// Long titles are cut with an ellipsis to the preview width.
					g.DrawString(
						title,
						font,
						new SolidBrush(txtColor),
						tRect,
						new StringFormat()
						{
							Trimming = StringTrimming.EllipsisCharacter,
							Alignment = StringAlignment.Center
						});
				}
			}

			return bmp;
		}

		private Control CreateTile(TileItem item)
		{
			// Closing after the action means choosing a tile always dismisses the popup.
			EventHandler clickAction = (o, e) => { item.ActivateAction(); Close(); };
			
			var pbox = new PictureBox();
			pbox.Margin = new Padding(0);
			pbox.Padding = new Padding(0);
			// AutoSize makes the PictureBox take the tile bitmap's size, so every tile is
			// tileRect-sized in the flow layout.
			pbox.SizeMode = PictureBoxSizeMode.AutoSize;

			var tileImage = CreateTileImage(item.Title, item.PreviewImage, item.Current);
			var oldImage = pbox.Image;
			pbox.Image = tileImage;
			oldImage?.Dispose();

			pbox.Click += clickAction;
			pbox.MouseEnter += (o, e) =>
			{
				OnMouseEnterExit(item, pbox, true);
			};
			pbox.MouseLeave += (o, e) =>
			{
				OnMouseEnterExit(item, pbox, false);
			};

			return pbox;
		}

		/// <summary>
		/// Redraws the tile with or without the hover look and disposes the bitmap it replaces, so
		/// each PictureBox holds one bitmap.
		/// </summary>
		private void OnMouseEnterExit(TileItem item, PictureBox pictureBox, bool enterNotExit)
		{
			var tileImage = CreateTileImage(item.Title, item.PreviewImage, item.Current, enterNotExit);
			var oldImage = pictureBox.Image;
			pictureBox.Image = tileImage;
			oldImage?.Dispose();
		}

		/// <summary>
		/// Must run before the form loads. It sets the layout first, because the preview shrink
		/// reads previewAreaRect. It replaces each item's PreviewImage with a new scaled image or
		/// clone, and appends to any items already added.
		/// </summary>
		public void SetTiles(IList<TileItem> tileItems)
		{
			UpdateLayout(tileItems.Count);

			foreach (TileItem ti in tileItems)
			{
				ti.PreviewImage = CreateSmallPreviewImage(ti.PreviewImage);
				items.Add(ti);
			}
		}

		FlowLayoutPanel CreatePanel()
		{
			var tableLayout = new FlowLayoutPanel();
			tableLayout.SuspendLayout();
			tableLayout.AutoSize = true;
			tableLayout.FlowDirection = FlowDirection.LeftToRight;
			tableLayout.WrapContents = true;
			tableLayout.Margin = Padding.Empty;
			tableLayout.Padding = Padding.Empty;
			tableLayout.ResumeLayout(false);
			return tableLayout;
		}

		#endregion Visual Layout

		/// <summary>
		/// Current selects the bold title and highlighted frame. ActivateAction runs when the tile
		/// is clicked.
		/// </summary>
		public class TileItem
		{
			public string Title;
			public Image PreviewImage;
			public Action ActivateAction;
			public bool Current;
		}
	}
}

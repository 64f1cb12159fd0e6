/*
 * Draws a push button with a rounded or square outline. OnPaint fills the outline with the chosen
 * back colour, translucent while State is MouseOver, then strokes the border and paints the text
 * on top. Every property setter calls Invalidate, so a change repaints at once. The constructor
 * turns on user painting and double buffering.
 */
using KFramework.MyControl;
using KFramework.Utils;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace KFramework.Forms.Buttons
{
	public sealed class KButtonLight : MyButton
	{
		private readonly Color _DefaultForeColor = Color.FromArgb(133, 81, 129);

		private readonly Font _DefaultFont = new Font("Arial", 9f, FontStyle.Bold);

		private readonly Size _DefaultSize = new Size(100, 25);

		private Color _BackColor = Color.FromArgb(247, 230, 255);

		private Color _BorderColor = Color.FromArgb(179, 141, 199);

		private Color _ForeColorMouseOver = Color.FromArgb(172, 96, 225);

		/// <summary>
		/// Passed straight to CreateRoundCorner; CornerRound only switches it between All and None.
		/// </summary>
		private Corners _Corners = Corners.All;

		[DefaultValue(typeof(Color), "133, 81, 129")]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Hides the inherited BackColor and holds only the fill colour, while the control's own
		/// background stays transparent.
		/// </summary>
		[DefaultValue(typeof(Color), "247, 230, 255")]
		public new Color BackColor
		{
			get
			{
				return _BackColor;
			}
			set
			{
				_BackColor = value;
				Invalidate();
			}
		}

		[DefaultValue(typeof(Font), "Arial, 9pt, style=Bold")]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				Invalidate();
			}
		}

		[DefaultValue(typeof(Color), "179, 141, 199")]
		[Description("Gibt die Farbe vom Rand des Buttons an oder legt diese fest.")]
		[Category("Knuddels")]
		public Color BorderColor
		{
			get
			{
				return _BorderColor;
			}
			set
			{
				_BorderColor = value;
				Invalidate();
			}
		}

		[DefaultValue(true)]
		[Category("Knuddels")]
		public bool CornerRound
		{
			get
			{
				return _Corners == Corners.All;
			}
			set
			{
				_Corners = (value ? Corners.All : Corners.None);
				Invalidate();
			}
		}

		public KButtonLight()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.StandardClick | ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer, true);
			// Transparent is accepted only because SupportsTransparentBackColor was just set; it
			// lets the area outside the rounded outline show the parent.
			base.BackColor = Color.Transparent;
			BackColor = _BackColor;
			Font = _DefaultFont;
			ForeColor = _DefaultForeColor;
			Size = _DefaultSize;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaintBackground(e);
			PaintText(e);
		}

		public override void PaintBackground(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Rectangle clientRectangle = ClientRectangle;
			Pen pen = new Pen(BorderColor);
			SolidBrush brushBackground = new SolidBrush(BackColor);
			SolidBrush brushMouseOver = new SolidBrush(Color.FromArgb(135, BackColor));
			// Width and height are one less than the client size, so the one-pixel border's right
			// and bottom edges stay inside the control. The radius is fixed at 6.
			GraphicsPath graphicsPath = GDIUtils.CreateRoundCorner(clientRectangle.X, clientRectangle.Y, clientRectangle.Width - 1, clientRectangle.Height - 1, 6, _Corners);
			// States other than these three get no fill, only the border.
			switch (State)
			{
			case ButtonState.Default:
			case ButtonState.Focus:
				graphics.FillPath(brushBackground, graphicsPath);
				break;
			case ButtonState.MouseOver:
				graphics.FillPath(brushMouseOver, graphicsPath);
				break;
			}
			// Smoothing is on only for the border and is reset afterwards, so the fill and the
			// later text use the default mode.
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			graphics.DrawPath(pen, graphicsPath);
			graphics.SmoothingMode = SmoothingMode.Default;
			pen.Dispose();
			brushBackground.Dispose();
			brushMouseOver.Dispose();
			graphicsPath.Dispose();
		}
	}
}

/*
 * Defines a glass-effect button that paints over the MyButton base: a border, a solid background
 * fill, and a translucent gradient half whose drawing depends on the inherited State. OnPaint runs
 * PaintBackground and then the base PaintText, so the text is drawn over the glass. While idle or
 * focused, the glass covers the top half. Hovering adds a faint overlay over the whole button, and
 * pressing moves the glass to the bottom half with its gradient reversed. Alpha, colour and corner
 * properties only store values and invalidate, and every paint builds and disposes its own drawing
 * objects.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using KFramework.MyControl;
using KFramework.Utils;

namespace KFramework.Forms {
    [ToolboxBitmap(typeof (KButton), "KButton.bmp")]
    [Description("Telvenex Button Control")]
    public sealed class KButton : MyButton {
        private readonly Color _DefaultBackColor = Color.Transparent;
        private readonly Color _DefaultForeColor = Color.White;
        private readonly Font _DefaultFont = new Font("Arial", 11, FontStyle.Bold);
        private readonly Size _DefaultSize = new Size(175, 25);
        /// <summary>
        /// _Alpha1 is the glass alpha at its outer edge and _Alpha2 the alpha at the middle of the
        /// button. The divider line uses half of _Alpha2. _AlphaMouseOver is the alpha of the hover
        /// overlay.
        /// </summary>
        private int _Alpha1 = 180;
        private int _Alpha2 = 100;
        private int _AlphaMouseOver = 50;
        private Color _BorderColor = Color.Black;
        /// <summary>
        /// Only Corners.All or Corners.None is ever stored here, through CornerRound.
        /// </summary>
        private Corners _Corners = Corners.All;
        private Color _GlassColor = Color.White;
        private Color _GradientBackColor = Color.FromArgb(38, 55, 185);

        public KButton() {
            // The base MyButton constructor has already set State to Default. SetStyle has to run
            // before the transparent BackColor below is assigned, because Windows Forms rejects a
            // transparent back colour without SupportsTransparentBackColor.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.StandardClick |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.DoubleBuffer, true);

            BackColor = _DefaultBackColor;
            Font = _DefaultFont;
            ForeColor = _DefaultForeColor;

            Size = _DefaultSize;
        }

        #region Properties

        [DefaultValue(typeof (Color), "White")]
        public override Color ForeColor {
            get { return base.ForeColor; }
            set {
                base.ForeColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof (Color), "Transparent")]
        public override Color BackColor {
            get { return base.BackColor; }
            set {
                base.BackColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof (Font), "Arial, 11pt, style=Bold")]
        public override Font Font {
            get { return base.Font; }
            set {
                base.Font = value;
                Invalidate();
            }
        }

        [Description("Gibt die Farbe vom Rand des Buttons an oder legt diese fest.")]
        [Category("Telvenex")]
        [DefaultValue(typeof (Color), "Black")]
        public Color BorderColor {
            get { return _BorderColor; }
            set {
                _BorderColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof (Color), "38, 55, 185")]
        [Description("Die Hintergrundfarbe des Buttons oder legt diese fest.")]
        [Category("Telvenex")]
        public Color GradientBackColor {
            get { return _GradientBackColor; }
            set {
                _GradientBackColor = value;
                Invalidate();
            }
        }

        [Category("Telvenex")]
        [Description("Die Farbe des Glasseffektes.")]
        [DefaultValue(typeof (Color), "White")]
        public Color GlassColor {
            get { return _GlassColor; }
            set {
                _GlassColor = value;
                Invalidate();
            }
        }

        [DefaultValue(180)]
        [Category("Telvenex")]
        public int Alpha1 {
            get { return _Alpha1; }
            set {
                // Values outside 0 to 255 are ignored without an error, so the last valid alpha
                // stays in use. The same applies to Alpha2 and AlphaMouseOver.
                if (value >= 0 && value <= 255) {
                    _Alpha1 = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(100)]
        [Category("Telvenex")]
        public int Alpha2 {
            get { return _Alpha2; }
            set {
                if (value >= 0 && value <= 255) {
                    _Alpha2 = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(50)]
        [Category("Telvenex")]
        public int AlphaMouseOver {
            get { return _AlphaMouseOver; }
            set {
                if (value >= 0 && value <= 255) {
                    _AlphaMouseOver = value;
                    Invalidate();
                }
            }
        }

        [Category("Telvenex")]
        [DefaultValue(true)]
        public bool CornerRound {
            // This reads true only when every corner flag is set. Setting it switches all corners
            // on or off together.
            get { return _Corners == Corners.All; }
            set {
                _Corners = value ? Corners.All : Corners.None;
                Invalidate();
            }
        }

        #endregion

        #region Event-Overrides

        /// <summary>
        /// The background goes first so the text from PaintText is painted on top of it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            PaintBackground(e);
            PaintText(e);
        }

        public override void PaintBackground(PaintEventArgs e) {
            Graphics gra = e.Graphics;

            Rectangle rec = ClientRectangle;

            // Tiny sizes are nudged so the inset paths below, which use Width - 2 and Height - 2,
            // get at least one pixel. A width of exactly 2 becomes 3, and a height under 2 becomes
            // 3.
            if (rec.Width == 2) rec.Width += 1;
            if (rec.Height < 2) rec.Height = 3;

            gra.SmoothingMode = SmoothingMode.Default;

            var penBorder = new Pen(BorderColor);
            // The divider is half as opaque as the middle of the glass. With the default Alpha2 of
            // 100, its alpha is 50.
            var penLine = new Pen(Color.FromArgb(_Alpha2/2, GlassColor));

            var brushBackground = new SolidBrush(GradientBackColor);

            SolidBrush brushMouseOver = null;

            LinearGradientBrush brushGradientFront = null;

            GraphicsPath rgMouseOver = null;
            GraphicsPath rgFront = null;
            GraphicsPath rgDownFront = null;

            LinearGradientBrush brushPressed = null;

            // The border path is one pixel smaller than the client area, so its stroke is not
            // clipped at the right and bottom edges. The fill below is inset by one pixel inside
            // it.
            var rgBorder = GDIUtils.CreateBorderPath(0, 0, rec.Width - 1, rec.Height - 1, 2, _Corners, false);
            gra.DrawPath(penBorder, rgBorder);

            var rgFull = GDIUtils.CreateBorderPath(1, 1, rec.Width - 2, rec.Height - 2, 1, _Corners, true);
            gra.FillPath(brushBackground, rgFull);

            // The top glass takes only the upper corner flags, so its lower edge across the middle
            // stays straight.
            var cor = CornerRound ? Corners.TopLeft | Corners.TopRight : Corners.None;

            // The top glass is half of the inner height. For a 25-pixel-high button, that is 23 /
            // 2 = 11 rows starting at y 1.
            rgFront = GDIUtils.CreateBorderPath(1, 1, rec.Width - 2, (rec.Height - 2)/2, 1, cor, true);
            // The gradient runs from Alpha1 at the top to Alpha2 toward the middle. With the
            // defaults, it goes from alpha 180 to 100 of GlassColor.
            brushGradientFront = new LinearGradientBrush(
                new Rectangle(1, 1, rec.Width - 2, rec.Height/2),
                Color.FromArgb(Alpha1, GlassColor),
                Color.FromArgb(Alpha2, GlassColor),
                LinearGradientMode.Vertical);

            // Focus is painted exactly like Default, so focus does not change the look.
            switch (State) {
                case ButtonState.Default:
                case ButtonState.Focus:
                    gra.FillPath(brushGradientFront, rgFront);
                    gra.DrawLine(penLine, 1, rec.Height/2, rec.Width - 2, rec.Height/2);
                    break;
                case ButtonState.MouseOver:
                    gra.FillPath(brushGradientFront, rgFront);

                    // The hover overlay covers the whole button on top of the glass and uses
                    // AlphaMouseOver, which is 50 by default, of the glass colour.
                    rgMouseOver = GDIUtils.CreateBorderPath(1, 1, rec.Width - 1, rec.Height, 1, _Corners, true);
                    brushMouseOver = new SolidBrush(Color.FromArgb(AlphaMouseOver, _GlassColor));

                    gra.FillPath(brushMouseOver, rgMouseOver);
                    gra.DrawLine(penLine, 1, rec.Height/2, rec.Width - 2, rec.Height/2);
                    break;
                case ButtonState.Pressed:
                    // Pressed draws only the lower half, with the bottom corner flags and the
                    // gradient reversed, so the top glass disappears and the highlight moves down.
                    var downCorn = CornerRound ? Corners.BottomLeft | Corners.BottomRight : Corners.None;

                    int hm = rec.Height/2;
                    int wp = rec.Width - 2, hp = hm - 1;

                    // hp is adjusted so the lower glass reaches the bottom inner row. With a
                    // height of 25, hm is 12 and hp is 11 + 1 = 12, ending at y 24. With a height
                    // of 24, hp stays 11 and the glass ends at y 23.
                    if (rec.Height%2 != 0) hp += 1;

                    rgDownFront = GDIUtils.CreateBorderPath(1, hm, wp, hp, 1, downCorn, true);

                    // The brush rectangle starts one row above the path and is one row taller. It
                    // goes from Alpha2 at the middle to Alpha1 at the bottom, which is the reverse
                    // of the top glass.
                    brushPressed =
                        new LinearGradientBrush(
                            new Rectangle(1, hm - 1, wp, hp + 1),
                            Color.FromArgb(_Alpha2, GlassColor),
                            Color.FromArgb(Alpha1, GlassColor),
                            LinearGradientMode.Vertical);

                    gra.FillPath(brushPressed, rgDownFront);
                    // The divider moves up one row while pressed, so it sits just above the lower
                    // glass that starts at hm.
                    gra.DrawLine(penLine, 1, rec.Height/2 - 1, rec.Width - 2, rec.Height/2 - 1);
                    break;
            }

            // The border, full and front paths and the front gradient brush are created in every
            // state, so they are disposed without a check. The hover and pressed objects exist only
            // in their own states, so they are null-checked.
            penBorder.Dispose();
            penLine.Dispose();
            brushBackground.Dispose();
            brushGradientFront.Dispose();

            if (brushMouseOver != null) brushMouseOver.Dispose();

            rgBorder.Dispose();
            rgFull.Dispose();
            rgFront.Dispose();

            if (rgMouseOver != null) rgMouseOver.Dispose();
            if (rgDownFront != null) rgDownFront.Dispose();
            if (brushPressed != null) brushPressed.Dispose();
        }

        #endregion
    }
}

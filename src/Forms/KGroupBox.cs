/*
 * Provides a panel with a filled header strip and a bordered content area below it, into which
 * child controls can be placed. Every appearance property stores its value and calls Invalidate,
 * so all drawing happens in OnPaint. OnPaint measures the header text, derives the header height
 * from it, sets DockPadding so docked children sit under the header, and then paints the header,
 * optional image, text, dividing line and content rectangle. Each paint creates its own pens,
 * brushes and paths and disposes them at the end.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using KFramework.Utils;

namespace KFramework.Forms {
    /// <summary>
    /// The ParentControlDesigner designer lets controls be dropped into this one at design time, so
    /// it acts as a container there.
    /// </summary>
    [DefaultProperty("Text")]
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof (IDesigner))]
    [DefaultEvent("Enter")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class KGroupBox : UserControl {
        #region Default-Properties

        private readonly Color _DefaultBackColor = Color.Transparent;
        private readonly Color _DefaultForeColor = Color.Black;
        private Color _BorderColor = Color.White;
        private Color _ContentBackColor = Color.FromArgb(227, 199, 244);
        private Font _HeaderFont = new Font("Arial", 14, FontStyle.Bold);
        private Color _HeaderBackColor = Color.FromArgb(234, 217, 247);
        private Image _Image;
        private bool _HeaderCornerRound = true;

        #endregion

        private IContainer components = null;

        public KGroupBox() {
            InitializeComponent();

            // The SupportsTransparentBackColor style has to be set before BackColor is given the
            // transparent default below, because Windows Forms rejects a transparent back colour
            // without it.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor, true);

            DoubleBuffered = true;
            BackColor = _DefaultBackColor;
            ForeColor = _DefaultForeColor;
            HeaderFont = _HeaderFont;

            Size = new Size(250, 150);
        }

        #region Dispose

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent() {
            components = new Container();
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text {
            get { return base.Text; }
            set {
                base.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The DefaultValue attributes here and below match the constructor and field initialisers,
        /// so the designer serialises these properties only when they differ from those values.
        /// </summary>
        [DefaultValue(typeof (Color), "Transparent")]
        public override Color BackColor {
            get { return base.BackColor; }
            set {
                base.BackColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof (Font), "Arial, 14pt, style=Bold")]
        [Category("Telvenex")]
        public Font HeaderFont {
            get { return _HeaderFont; }
            set {
                _HeaderFont = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof (Color), "White")]
        [Category("Telvenex")]
        public Color BorderColor {
            get { return _BorderColor; }
            set {
                _BorderColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof (Color), "234, 217, 247")]
        [Category("Telvenex")]
        public Color HeaderBackColor {
            get { return _HeaderBackColor; }
            set {
                _HeaderBackColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof (Color), "227, 199, 244")]
        [Category("Telvenex")]
        public Color ContentBackColor {
            get { return _ContentBackColor; }
            set {
                _ContentBackColor = value;
                Invalidate();
            }
        }

        [Category("Darstellung")]
        public Image Image {
            get { return _Image; }
            set {
                _Image = value;
                Invalidate();
            }
        }

        [Category("Telvenex")]
        [DefaultValue(true)]
        public bool HeaderCornerRound {
            get { return _HeaderCornerRound; }
            set {
                _HeaderCornerRound = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Layout is recomputed on every paint, because the header height follows the current text
        /// and font.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            Rectangle rec = ClientRectangle;

            Graphics gra = e.Graphics;

            Size s = TextRenderer.MeasureText(Text, HeaderFont);

            // For example, text measuring 22 pixels high gives a header height ph of 33. Empty
            // text always gives 36, so the header keeps its size with no caption.
            var ph = 11 + (string.IsNullOrEmpty(Text) ? 25 : s.Height);

            // Top padding is one pixel below the header, and the other sides get one pixel each,
            // so docked children stay inside the border lines. With ph 33, children start at y 34.
            DockPadding.Left = 1;
            DockPadding.Right = 1;
            DockPadding.Bottom = 1;
            DockPadding.Top = ph + 1;

            // The content height is whatever is left below the header. For a 150-pixel-high
            // control with ph 33 it is 116, and it is clamped to 0 when the control is shorter
            // than the header.
            int hO = rec.Height - ph - 1;

            if (hO < 0) hO = 0;

            var penBorders = new Pen(BorderColor);
            // The dividing line uses the content colour with alpha forced to 255, so a translucent
            // ContentBackColor still gives a solid line.
            var penHeaderLine = new Pen(Color.FromArgb(255, _ContentBackColor));

            var brushHeaderBack = new SolidBrush(HeaderBackColor);
            var brushText = new SolidBrush(ForeColor);
            var brushContent = new SolidBrush(ContentBackColor);

            // The top corner flags are passed only when HeaderCornerRound is true; otherwise
            // Corners.None is passed. The content rectangle below always has square corners.
            var heaBorder = GDIUtils.CreateRoundCorner(rec.X, rec.Y, rec.Width - 1, ph, 10,
                                                       HeaderCornerRound ? Corners.TopLeft | Corners.TopRight : Corners.None);

            var rgBorder = new GraphicsPath();
            rgBorder.AddRectangle(new Rectangle(rec.X, ph, rec.Width - 1, hO));
            rgBorder.CloseFigure();

            gra.SmoothingMode = SmoothingMode.AntiAlias;

            gra.FillPath(brushHeaderBack, heaBorder);

            gra.DrawLine(penHeaderLine,
                         new Point(rec.X + 1, ph - 1),
                         new Point(rec.Width - 2, ph - 1));

            // The text height is rounded up to an even number before halving, to centre it
            // vertically in the header. With ph 33 and a height of 21 or 22, the text starts at y
            // 16 - 11 = 5.
            Point pText = new Point(6, ph / 2 - (s.Height % 2 == 0 ? s.Height : s.Height + 1) / 2);

            // An image is centred vertically in the header and moves the text right by the image
            // width plus one pixel, so the two do not overlap.
            if (Image != null) {
                gra.DrawImage(Image, new Point(pText.X, ph / 2 - Image.Height / 2));
                pText.X += Image.Width + 1;
            }

            if (Height < ph)
                gra.DrawString(Text, HeaderFont, brushText, new PointF(0, 0));
            gra.DrawString(Text, HeaderFont, brushText, pText);

            gra.DrawPath(penBorders, heaBorder);

            // Anti-aliasing is switched off before the content rectangle is filled and stroked, so
            // its straight edges are drawn without smoothing.
            gra.SmoothingMode = SmoothingMode.Default;
            gra.FillPath(brushContent, rgBorder);
            gra.DrawPath(penBorders, rgBorder);

            // These objects are created anew on every paint, so they are released here.
            penBorders.Dispose();
            penHeaderLine.Dispose();
            brushHeaderBack.Dispose();
            brushText.Dispose();
            brushContent.Dispose();
            heaBorder.Dispose();
            rgBorder.Dispose();
        }
    }
}

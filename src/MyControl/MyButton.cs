/*
 * Defines a base button control whose State field follows mouse and focus events, and which
 * repaints on each change. Derived controls paint by calling PaintBackground and then PaintText
 * from OnPaint. PaintBackground is an empty hook, and PaintText centres the text with an optional
 * image beside it, shifting everything by a pixel while the button is pressed. Text, Image and
 * ImageTextPosition invalidate on set, so any change is redrawn at once. BackgroundImage and its
 * layout are hidden from the designer and from IntelliSense, because painting never uses them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KFramework.MyControl {
    public class MyButton : Control {
        private Image _image;
        private ImagePosition _imageTextPosition = ImagePosition.ImageBeforeText;
        private IContainer components = null;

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

        #region Constructor

        public MyButton() {
            // A new button starts in Default, which derived painters draw as the resting look.
            State = ButtonState.Default;
        }

        #endregion

        #region Properties

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ImageLayout BackgroundImageLayout {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text {
            get { return base.Text; }
            set {
                base.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only the event overrides below can change State. Each change is followed by Invalidate,
        /// so painting always reads the latest value. It is a single field, so whichever mouse or
        /// focus event came last decides it.
        /// </summary>
        protected ButtonState State { get; private set; }

        [DefaultValue(null)]
        [Category("Darstellung")]
        public Image Image {
            get { return _image; }
            set {
                _image = value;
                Invalidate();
            }
        }

        [Category("Darstellung")]
        [DefaultValue(typeof (ImagePosition), "ImageBeforeText")]
        public ImagePosition ImageTextPosition {
            get { return _imageTextPosition; }
            set {
                _imageTextPosition = value;
                Invalidate();
            }
        }

        #endregion

        #region Events

        #region Overrided

        protected override void OnMouseEnter(System.EventArgs e) {
            base.OnMouseEnter(e);

            State = ButtonState.MouseOver;

            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);

            State = ButtonState.Pressed;

            Invalidate();
        }

        /// <summary>
        /// Releasing the mouse returns to MouseOver rather than Default, because the pointer is
        /// taken to still be over the button. OnMouseLeave then resets it to Default.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);

            State = ButtonState.MouseOver;

            Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e) {
            base.OnMouseLeave(e);

            State = ButtonState.Default;

            Invalidate();
        }

        /// <summary>
        /// Gaining focus replaces any hover or press state with Focus, and losing focus always
        /// returns to Default.
        /// </summary>
        protected override void OnGotFocus(System.EventArgs e) {
            base.OnGotFocus(e);

            State = ButtonState.Focus;

            Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e) {
            base.OnLostFocus(e);

            State = ButtonState.Default;

            Invalidate();
        }

        #endregion

        #endregion

        #region MySubClasses

        protected enum ButtonState {
            Default,
            MouseOver,
            Pressed,
            Focus
        }

        protected enum ButtonStyle {
            Corners,
            RoundCorners,
            StepEdges
        }

        public enum ImagePosition {
            ImageBeforeText,
            TextBeforeImage
        }

        #endregion

        #region PaintOverrides

        /// <summary>
        /// This is an empty hook that derived controls override to draw the button body before
        /// PaintText draws on top of it.
        /// </summary>
        public virtual void PaintBackground(PaintEventArgs e) {}

        public virtual void PaintText(PaintEventArgs e) {
            Graphics gra = e.Graphics;

            var brushText = new SolidBrush(ForeColor);

            Size size = TextRenderer.MeasureText(Text, Font);

            // The text is centred on the client area by its midpoint (sw, sh). The image cases
            // then move that midpoint sideways so that image and text together are centred.
            int sw = ClientSize.Width/2;
            int sh = ClientSize.Height/2;

            // While pressed, the content is drawn one pixel right and one pixel down, which gives
            // a pushed-in look.
            if (State == ButtonState.Pressed) {
                sw++;
                sh++;
            }

            if (Image != null) {
                switch (ImageTextPosition) {
                    case ImagePosition.ImageBeforeText:
                        // wX is the left edge of the whole image-plus-text block. Width 175, a
                        // 16-pixel image and 80-pixel text give wX 39: the image goes at x 39, sw
                        // becomes 87 + 8 = 95, and the text starts at 95 - 40 = 55, right after
                        // the image.
                        int wX = (Width - (Image.Width + size.Width))/2;
                        gra.DrawImage(Image, wX, sh - Image.Height/2);
                        sw += Image.Width/2;
                        break;
                    case ImagePosition.TextBeforeImage:
                        // This mirrors the case above from the right edge. With the same numbers,
                        // wx is 136, the image is drawn at x 120, sw becomes 79, and the text
                        // occupies x 39 to 119, just before the image.
                        int wx = Width - (Width - (Image.Width + size.Width))/2;
                        gra.DrawImage(Image, wx - Image.Width, sh - Image.Height/2);
                        sw -= Image.Width/2;
                        break;
                }
            }

            // The measured size is halved around the possibly shifted midpoint, so the text is
            // drawn centred whether or not there is an image.
            gra.DrawString(Text,
                           Font,
                           brushText,
                           sw - size.Width/2,
                           sh - size.Height/2);

            // The brush is made on each call, so it is released after the text is drawn.
            brushText.Dispose();
        }

        #endregion
    }
}

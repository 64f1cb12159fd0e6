/*
 * Paints a KButtonLight to bitmaps and checks its fill, border and text pixels at rest, on hover
 * and when pressed. It also checks that BackColor feeds only the fill while the control's own
 * background stays transparent.
 */
using System.Drawing;
using System.Windows.Forms;
using KFramework.Forms.Buttons;
using Xunit;

namespace KFramework.Tests {
    public class KButtonLightTests {
        /// <summary>
        /// The fill expected at rest when BackColor is left unset, sampled at (10,12).
        /// </summary>
        private static readonly Color Fill = Color.FromArgb(247, 230, 255);

        [Fact]
        public void FillsInItsBackColorTranslucentOnHoverAndNotWhenPressed() {
            using (var button = new KButtonLight { Text = "Licht" }) {
                Bitmap rest = Ui.Paint(button);
                Assert.Equal(Fill.ToArgb(), rest.GetPixel(10, 12).ToArgb());
                Assert.Equal(Color.FromArgb(179, 141, 199).ToArgb(), rest.GetPixel(0, 12).ToArgb());
                // Opaque pixels with less red than the border colour can only come from the text,
                // so some text must be drawn.
                Assert.NotEqual(Rectangle.Empty, Ui.Find(rest, c => c.A == 255 && c.R < 179));

                Ui.Raise(button, "OnMouseEnter");
                // On hover the fill turns translucent, with alpha 135. When pressed it is not
                // drawn at all, so alpha is 0.
                Assert.Equal(135, Ui.Paint(button).GetPixel(10, 12).A);

                Ui.Raise(button, "OnMouseDown");
                Assert.Equal(0, Ui.Paint(button).GetPixel(10, 12).A);
            }
        }

        [Fact]
        public void BackColorSetsTheFillAndTheControlStaysTransparent() {
            using (var button = new KButtonLight { BackColor = Color.Red }) {
                // Read through Control, the background stays transparent, while the red set above
                // goes only to the fill.
                Assert.Equal(Color.Transparent, ((Control) button).BackColor);
                Bitmap bitmap = Ui.Paint(button);
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(10, 12).ToArgb());
                // (1,1) lies in a rounded corner, so it must not carry the fill until CornerRound
                // is turned off.
                Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
                button.CornerRound = false;
                Assert.Equal(Color.Red.ToArgb(), Ui.Paint(button).GetPixel(1, 1).ToArgb());
            }
        }
    }
}

/*
 * Paints a default KButton to bitmaps and reads single pixels to check its black border, its fill
 * and a bright glass gradient. The glass sits at the top at rest and moves to the bottom when
 * pressed. Further tests cover square corners, the range check on the three alpha properties and
 * the designer's toolbox image.
 */
using System;
using System.Drawing;
using KFramework.Forms;
using Xunit;

namespace KFramework.Tests {
    public class KButtonTests {
        /// <summary>
        /// The plain body colour, seen wherever no glass is laid over it.
        /// </summary>
        private static readonly Color Fill = Color.FromArgb(38, 55, 185);

        [Fact]
        public void GlassSitsOnTopAtRestAndMovesDownWhenPressed() {
            using (var button = new KButton()) {
                Bitmap rest = Ui.Paint(button);
                Assert.Equal(Color.Black.ToArgb(), rest.GetPixel(0, 12).ToArgb());
                Assert.Equal(Fill.ToArgb(), rest.GetPixel(20, 20).ToArgb());
                // Red falls from y=2 to y=10 yet stays above the fill, so the glass fades
                // downwards from the top edge.
                Assert.True(rest.GetPixel(20, 2).R > rest.GetPixel(20, 10).R);
                Assert.True(rest.GetPixel(20, 10).R > Fill.R);

                Ui.Raise(button, "OnGotFocus");
                // Focus alone must leave the glass as it was at rest.
                Assert.Equal(rest.GetPixel(20, 2), Ui.Paint(button).GetPixel(20, 2));

                Ui.Raise(button, "OnMouseEnter");
                Bitmap over = Ui.Paint(button);
                // Hover lightens both the body and the glass.
                Assert.True(over.GetPixel(20, 20).R > Fill.R);
                Assert.True(over.GetPixel(20, 2).R > rest.GetPixel(20, 2).R);

                Ui.Raise(button, "OnMouseDown");
                Bitmap pressed = Ui.Paint(button);
                // Pressed, the top row is plain fill, and the gradient now brightens towards the
                // bottom: y=22 is brighter than y=14, which is brighter than the fill.
                Assert.Equal(Fill.ToArgb(), pressed.GetPixel(20, 3).ToArgb());
                Assert.True(pressed.GetPixel(20, 22).R > pressed.GetPixel(20, 14).R);
                Assert.True(pressed.GetPixel(20, 14).R > Fill.R);
            }
        }

        [Fact]
        public void CornerRoundFalseGivesSquareCorners() {
            using (var button = new KButton()) {
                Assert.Equal(0, Ui.Paint(button).GetPixel(0, 0).A);
                button.CornerRound = false;
                Assert.Equal(Color.Black.ToArgb(), Ui.Paint(button).GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void AlphasOutsideZeroTo255AreIgnored() {
            // Valid values are set first, so the out-of-range writes below can be seen to leave
            // them unchanged.
            using (var button = new KButton { Alpha1 = 0, Alpha2 = 255, AlphaMouseOver = 10 }) {
                button.Alpha1 = -1;
                button.Alpha2 = 256;
                button.AlphaMouseOver = 300;
                Assert.Equal(new[] { 0, 255, 10 }, new[] { button.Alpha1, button.Alpha2, button.AlphaMouseOver });
            }
        }

        [Fact]
        public void ToolboxBitmapIsEmbedded() {
            var attribute = (ToolboxBitmapAttribute) Attribute.GetCustomAttribute(typeof(KButton), typeof(ToolboxBitmapAttribute));
            // GetImage loads the bitmap named by the attribute from the assembly's resources for
            // the given type.
            Image image = attribute.GetImage(typeof(KButton));
            Assert.Equal(new Size(16, 16), image.Size);
        }
    }
}

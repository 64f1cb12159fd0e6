/*
 * Tests the shared MyButton behaviour through a KButtonLight. It checks how the mouse and focus
 * handlers drive the non-public State and trigger repaints. It also checks how PaintText lays out
 * text and image on a 100x25 client area. PaintText is called directly on a white bitmap, so only
 * its output is measured: dark pixels stand for the text and red for the image.
 */
using System.Drawing;
using System.Windows.Forms;
using KFramework.Forms.Buttons;
using Xunit;

namespace KFramework.Tests {
    public class MyButtonTests {
        [Fact]
        public void MouseAndFocusEventsSetTheStateAndRepaint() {
            using (var button = new KButtonLight()) {
                int repaints = 0;
                button.Invalidated += (s, e) => repaints++;
                // Invalidate raises Invalidated only once a handle exists, so without this no
                // repaint would be counted.
                button.CreateControl();
                Assert.Equal("Default", Ui.State(button));
                // Pairs of a handler to raise and the State name expected after it, so the loop
                // steps two at a time.
                var expected = new[] {
                    "OnMouseEnter", "MouseOver", "OnMouseDown", "Pressed", "OnMouseUp", "MouseOver",
                    "OnMouseLeave", "Default", "OnGotFocus", "Focus", "OnLostFocus", "Default"
                };
                for (int i = 0; i < expected.Length; i += 2) {
                    int before = repaints;
                    Ui.Raise(button, expected[i]);
                    Assert.Equal(expected[i + 1], Ui.State(button));
                    Assert.True(repaints > before, expected[i] + " did not repaint");
                }
            }
        }

        /// <summary>Paints only the text and image of a black-on-white 100x25 button.</summary>
        private static Bitmap PaintText(KButtonLight button) {
            var bitmap = new Bitmap(100, 25);
            using (var g = Graphics.FromImage(bitmap)) {
                g.Clear(Color.White);
                // The client rectangle of a Button() is (0,0,100,25), which matches the bitmap.
                button.PaintText(new PaintEventArgs(g, button.ClientRectangle));
            }
            return bitmap;
        }

        private static KButtonLight Button() {
            return new KButtonLight { Text = "Mitte", ForeColor = Color.Black, Size = new Size(100, 25) };
        }

        [Fact]
        public void TextIsCentredOnTheClientArea() {
            using (var button = Button()) {
                Rectangle text = Ui.Find(PaintText(button), Ui.Dark);
                // The centre of the area is (50,12.5). The ranges allow for glyph shapes and
                // rounding.
                Assert.InRange(text.Left + text.Width / 2.0, 47, 53);
                Assert.InRange(text.Top + text.Height / 2.0, 10, 15);
            }
        }

        [Fact]
        public void ImageGoesBeforeOrAfterTheTextAndBothAreCentred() {
            using (var button = Button()) {
                Rectangle alone = Ui.Find(PaintText(button), Ui.Dark);
                // An 8-pixel image moves the text half its width aside, so the pair stays centred.
                button.Image = Ui.Square(Color.Red, 8);
                Bitmap before = PaintText(button);
                Rectangle image = Ui.Find(before, Ui.Red), text = Ui.Find(before, Ui.Dark);
                // The default order is image then text. An 8-pixel image moves the text 4 pixels
                // right of where it sat alone, leaving a gap of at most 4 pixels after the image.
                Assert.Equal(alone.X + 4, text.X);
                Assert.InRange(text.Left - image.Right, 0, 4);

                button.ImageTextPosition = KFramework.MyControl.MyButton.ImagePosition.TextBeforeImage;
                Bitmap after = PaintText(button);
                image = Ui.Find(after, Ui.Red);
                text = Ui.Find(after, Ui.Dark);
                // Swapped, the text moves 4 pixels left of its lone position and the image lies
                // wholly to its right.
                Assert.Equal(alone.X - 4, text.X);
                Assert.True(text.Right <= image.Left);
            }
        }

        [Fact]
        public void PressedMovesTheTextOnePixelRightAndDown() {
            using (var button = Button()) {
                Rectangle resting = Ui.Find(PaintText(button), Ui.Dark);
                Ui.Raise(button, "OnMouseDown");
                Rectangle pressed = Ui.Find(PaintText(button), Ui.Dark);
                // Pressed, the text is drawn offset by (1,1) from its resting place.
                Assert.Equal(new Point(resting.X + 1, resting.Y + 1), pressed.Location);
            }
        }
    }
}

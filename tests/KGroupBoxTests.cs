/*
 * Paints KGroupBox instances at their default size. It checks the header and content colours, the
 * white border, the placement of text and image, and where docked children end up. The expected
 * header height is 11 pixels plus the measured height of the text in the header font.
 */
using System.Drawing;
using System.Windows.Forms;
using KFramework.Forms;
using Xunit;

namespace KFramework.Tests {
    public class KGroupBoxTests {
        private static readonly Color Header = Color.FromArgb(234, 217, 247);
        private static readonly Color Content = Color.FromArgb(227, 199, 244);

        /// <summary>The header height that KGroupBox works out for its text and header font.</summary>
        private static int HeaderHeight(KGroupBox box) {
            return 11 + TextRenderer.MeasureText(box.Text, box.HeaderFont).Height;
        }

        [Fact]
        public void PaintsHeaderAndContentAndDocksChildrenBelowTheHeader() {
            using (var box = new KGroupBox { Text = "Kopf" }) {
                var child = new Panel { Dock = DockStyle.Fill };
                box.Controls.Add(child);
                Bitmap bitmap = Ui.Paint(box);
                int header = HeaderHeight(box);

                // The default 250x150 box keeps a 1-pixel border on every side. So a filled child
                // spans 248 pixels and starts one row below the header.
                Assert.Equal(new Rectangle(1, header + 1, 248, 150 - header - 2), child.Bounds);
                Assert.Equal(Header.ToArgb(), bitmap.GetPixel(200, header / 2).ToArgb());
                // At x=125 the row just above the header height already shows the content colour,
                // while x=200 at mid-header shows the header colour.
                Assert.Equal(Content.ToArgb(), bitmap.GetPixel(125, header - 1).ToArgb());
                Assert.Equal(Content.ToArgb(), bitmap.GetPixel(125, 100).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(0, 100).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(125, 149).ToArgb());
                // Dark pixels are taken to be the text. Its left edge may shift a few pixels with
                // font rendering, hence the ranges.
                Rectangle text = Ui.Find(bitmap, Ui.Dark);
                Assert.InRange(text.Left, 6, 9);
                Assert.True(text.Bottom < header);
            }
        }

        [Fact]
        public void EmptyTextGivesA36PixelHeader() {
            using (var box = new KGroupBox()) {
                var child = new Panel { Dock = DockStyle.Top };
                box.Controls.Add(child);
                Ui.Paint(box);
                // With no text the header is 36 pixels, so a top-docked child starts one row
                // lower, at 37.
                Assert.Equal(37, child.Top);
            }
        }

        [Fact]
        public void ImageIsCentredInTheHeaderAndMovesTheTextRight() {
            using (var box = new KGroupBox { Text = "Kopf", Image = Ui.Square(Color.Red, 10) }) {
                Bitmap bitmap = Ui.Paint(box);
                Rectangle image = Ui.Find(bitmap, Ui.Red);
                int header = HeaderHeight(box);
                // The image is centred vertically: its top is half the header height minus half
                // its 10-pixel side. It sits 6 pixels from the left.
                Assert.Equal(new Point(6, header / 2 - 5), image.Location);
                Assert.Equal(new Size(10, 10), image.Size);
                // The text moves from 6–9 to 17–20, past the image's right edge at 16.
                Assert.InRange(Ui.Find(bitmap, Ui.Dark).Left, 17, 20);
            }
        }

        [Fact]
        public void HeaderCornerRoundFalseGivesASquareHeader() {
            using (var box = new KGroupBox()) {
                // (2,2) falls in the rounded header corner and stays transparent until
                // HeaderCornerRound is turned off.
                Assert.Equal(0, Ui.Paint(box).GetPixel(2, 2).A);
                box.HeaderCornerRound = false;
                Assert.Equal(Header.ToArgb(), Ui.Paint(box).GetPixel(2, 2).ToArgb());
            }
        }
    }
}

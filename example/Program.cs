/*
 * Example host: one window with a KGroupBox that holds two KButtons and a KButtonLight.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KFramework.Forms;
using KFramework.Forms.Buttons;

namespace KFramework.Example {
    internal static class Program {
        /// <summary>
        /// Builds a 16x16 icon with a 12-pixel filled circle inset 2 pixels on every side, so the
        /// corners stay transparent. The bitmap is returned undisposed because the caller keeps
        /// using it after this method returns.
        /// </summary>
        private static Image Dot(Color color) {
            var image = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(image))
            using (var brush = new SolidBrush(color)) {
                g.FillEllipse(brush, 2, 2, 12, 12);
            }
            return image;
        }

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment for its COM-based
        /// features.
        /// </summary>
        [STAThread]
        private static void Main() {
            var box = new KGroupBox { Text = "KFramework", Image = Dot(Color.MediumPurple), Location = new Point(10, 10), Size = new Size(215, 185) };
            box.Controls.Add(new KButton { Text = "Mit Bild", Image = Dot(Color.Gold), Location = new Point(20, 55) });
            box.Controls.Add(new KButton { Text = "Eckig", CornerRound = false, Location = new Point(20, 95) });
            box.Controls.Add(new KButtonLight { Text = "Licht", Location = new Point(20, 135) });

            // A 235x205 client area leaves a 10-pixel margin on every side of the 215x185 group
            // box placed at (10,10).
            var form = new Form { Text = "KFramework", ClientSize = new Size(235, 205) };
            form.Controls.Add(box);
            // Runs the message loop and returns only when the form is closed.
            Application.Run(form);
        }
    }
}

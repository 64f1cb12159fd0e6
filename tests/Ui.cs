/*
 * Test helpers that invoke protected handlers by reflection, read MyButton's non-public State,
 * paint a control to a bitmap and locate pixels by colour. Find scans a whole bitmap with a
 * predicate such as Dark or Red. Square builds solid images whose colour Red can then pick out.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using KFramework.MyControl;

namespace KFramework.Tests {
    /// <summary>
    /// Drives a control's protected mouse and focus handlers as Windows Forms does, and paints it.
    /// </summary>
    internal static class Ui {
        public static void Raise(Control control, string handler) {
            // The handler is looked up on Control, and Invoke dispatches virtually, so the
            // control's overrides run. An unknown name yields null, so the next line throws.
            MethodInfo method = typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            // Mouse handlers get a single left click at (5,5), and the others get EventArgs.Empty.
            object args = method.GetParameters()[0].ParameterType == typeof(MouseEventArgs)
                ? new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)
                : EventArgs.Empty;
            method.Invoke(control, new[] { args });
        }

        public static string State(MyButton button) {
            // State is returned as its ToString text, so tests compare names such as "Pressed".
            return typeof(MyButton).GetProperty("State", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(button).ToString();
        }

        public static Bitmap Paint(Control control) {
            var bitmap = new Bitmap(control.Width, control.Height);
            // The whole control bounds are drawn, so pixel coordinates in the tests are control
            // coordinates.
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        /// <summary>The bounding box of the pixels that match, or an empty rectangle.</summary>
        public static Rectangle Find(Bitmap bitmap, Func<Color, bool> match) {
            // right = -1 marks that nothing has matched yet. For example, a single match at (3,4)
            // gives left = right = 3 and top = bottom = 4, so the result is a 1x1 rectangle at
            // (3,4).
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (match(bitmap.GetPixel(x, y))) {
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                        right = Math.Max(right, x);
                        bottom = Math.Max(bottom, y);
                    }
            // FromLTRB takes exclusive right and bottom edges, hence the +1.
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        public static bool Dark(Color c) {
            // A pixel counts when it is over half opaque and every channel is below 100. That
            // takes in text and its darker anti-aliased edges but not the light fills.
            return c.A > 128 && c.R < 100 && c.G < 100 && c.B < 100;
        }

        public static bool Red(Color c) {
            return c.A > 128 && c.R > 200 && c.G < 60 && c.B < 60;
        }

        public static Bitmap Square(Color color, int side) {
            var bitmap = new Bitmap(side, side);
            using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }
    }
}

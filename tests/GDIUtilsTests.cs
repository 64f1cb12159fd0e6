/*
 * Checks the two corner-shaping paths of GDIUtils with radius 6 on a 100x25 or 99x24 box.
 * CreateBorderPath is judged by its exact rounded points and their order, with and without its
 * fill flag. CreateRoundCorner is judged by which pixels near each corner fall inside the path.
 * Each path is disposed by its using block.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using KFramework.Utils;
using Xunit;

namespace KFramework.Tests {
    public class GDIUtilsTests {
        /// <summary>
        /// Rounds the path's float points to whole pixels so they can be compared with exact Point
        /// values.
        /// </summary>
        private static Point[] Points(GraphicsPath path) {
            return path.PathPoints.Select(Point.Round).ToArray();
        }

        /// <summary>
        /// A path counts as closed when the type of its last point carries the CloseSubpath flag.
        /// </summary>
        private static bool IsClosed(GraphicsPath path) {
            return (path.PathTypes.Last() & (byte) PathPointType.CloseSubpath) != 0;
        }

        [Fact]
        public void BorderPathCutsFlaggedCornerAndWalksClockwise() {
            using (var path = GDIUtils.CreateBorderPath(0, 0, 100, 25, 6, Corners.TopRight)) {
                Assert.True(IsClosed(path));
                // Each corner gives two points, eight in all. The flagged top-right corner is cut
                // by a straight chamfer from (94,0) to (100,6). An unflagged corner gives its
                // square tip, then the point 6 pixels along the next edge. The walk goes right
                // edge, bottom, left, top, which is clockwise when y grows downwards.
                Assert.Equal(new[] {
                    new Point(94, 0), new Point(100, 6), new Point(100, 25), new Point(94, 25),
                    new Point(0, 25), new Point(0, 19), new Point(0, 0), new Point(6, 0)
                }, Points(path));
            }
        }

        [Fact]
        public void BorderPathFillModeMovesOnlyLeftEdgeBottomRightEdgeBottomAndBottomEdgeRight() {
            using (var path = GDIUtils.CreateBorderPath(0, 0, 100, 25, 6, Corners.TopLeft | Corners.BottomLeft | Corners.BottomRight, true)) {
                // The bottom-right cut runs from (100,18) to (93,25), and the bottom-left cut ends
                // at (0,18). Both are one pixel longer than the 6-pixel top-left cut (0,6)-(6,0).
                Assert.Equal(new[] {
                    new Point(100, 0), new Point(100, 19), new Point(100, 18), new Point(93, 25),
                    new Point(6, 25), new Point(0, 18), new Point(0, 6), new Point(6, 0)
                }, Points(path));
            }
        }

        [Fact]
        public void RoundCornerArcsFlaggedCornerAndKeepsTheOthersSquare() {
            using (var path = GDIUtils.CreateRoundCorner(0, 0, 99, 24, 6, Corners.TopRight)) {
                Assert.True(IsClosed(path));
                // The arc in the box (87,0,12,12) runs from (93,0) to (99,6) and leaves the corner out.
                Assert.Contains(new Point(93, 0), Points(path));
                Assert.Contains(new Point(99, 6), Points(path));
                // (98,1) lies in the corner that the arc leaves out, so it is outside the path.
                // The three unflagged corners stay filled right up to their tips.
                Assert.False(path.IsVisible(98, 1));
                Assert.True(path.IsVisible(1, 1));
                Assert.True(path.IsVisible(1, 22));
                Assert.True(path.IsVisible(98, 23));
            }
        }

        [Fact]
        public void RoundCornerReadsEachCornerFlag() {
            using (var path = GDIUtils.CreateRoundCorner(0, 0, 99, 24, 6, Corners.TopLeft | Corners.BottomRight)) {
                Assert.True(path.IsVisible(98, 1));
                Assert.True(path.IsVisible(1, 22));
                // With the top-left and bottom-right flags set, only those two corner pixels fall
                // outside the path.
                Assert.False(path.IsVisible(1, 1));
                Assert.False(path.IsVisible(98, 23));
            }
        }
    }
}

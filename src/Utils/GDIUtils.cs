/*
 * Builds closed GraphicsPath outlines for a rectangle, with Corners flags choosing the corners to
 * shape. CreateBorderPath cuts each flagged corner with a straight diagonal. CreateRoundCorner
 * replaces each flagged corner with a quarter-circle arc. Unflagged corners stay square in both
 * methods. Each method walks the edges clockwise in one figure, so every added segment joins the
 * previous one. The returned path is new and is the caller's to dispose.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace KFramework.Utils
{
	public static class GDIUtils
	{
		/// <summary>
		/// Starts at the top-right corner and goes clockwise. A flagged corner becomes a line
		/// between the two points pRadius away from it along its edges; for example, at
		/// (0,0,100,25) with radius 6, a cut top-right corner runs from (94,0) to (100,6). An
		/// unflagged corner adds the corner point, then a point pRadius short of the next corner.
		/// pFillMode moves only pt7, pt11 and pt12 one pixel up or left.
		/// </summary>
		public static GraphicsPath CreateBorderPath(int pX, int pY, int pWidth, int pHeight, int pRadius, Corners pCorners = Corners.None, bool pFillMode = false)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.StartFigure();
			Point pt = new Point(pX, pY);
			Point pt2 = new Point(pX, pY + pHeight);
			Point pt3 = new Point(pX + pWidth, pY);
			Point pt4 = new Point(pX + pWidth, pY + pHeight);
			Point pt5 = new Point(pX, pY + pRadius);
			Point pt6 = new Point(pX + pRadius, pY);
			Point pt7 = new Point(pX, pY + pHeight - pRadius - (pFillMode ? 1 : 0));
			Point pt8 = new Point(pX + pRadius, pY + pHeight);
			Point pt9 = new Point(pX + pWidth, pY + pRadius);
			Point pt10 = new Point(pX + pWidth - pRadius, pY);
			Point pt11 = new Point(pX + pWidth, pY + pHeight - pRadius - (pFillMode ? 1 : 0));
			Point pt12 = new Point(pX + pWidth - pRadius - (pFillMode ? 1 : 0), pY + pHeight);
			int num = pWidth + pX;
			int num2 = pHeight + pY;
			bool flag = (pCorners & Corners.TopRight) == Corners.TopRight;
			if (flag)
			{
				graphicsPath.AddLine(pt10, pt9);
			}
			else
			{
				graphicsPath.AddLines(new Point[]
				{
					pt3,
					new Point(num, num2 - pRadius)
				});
			}
			flag = ((pCorners & Corners.BottomRight) == Corners.BottomRight);
			if (flag)
			{
				graphicsPath.AddLine(pt11, pt12);
			}
			else
			{
				graphicsPath.AddLines(new Point[]
				{
					pt4,
					new Point(num - pRadius, num2)
				});
			}
			flag = ((pCorners & Corners.BottomLeft) == Corners.BottomLeft);
			if (flag)
			{
				graphicsPath.AddLine(pt8, pt7);
			}
			else
			{
				graphicsPath.AddLines(new Point[]
				{
					pt2,
					new Point(pX, num2 - pRadius)
				});
			}
			flag = ((pCorners & Corners.TopLeft) == Corners.TopLeft);
			if (flag)
			{
				graphicsPath.AddLine(pt5, pt6);
			}
			else
			{
				graphicsPath.AddLines(new Point[]
				{
					pt,
					new Point(pX + pRadius, pY)
				});
			}
			// Joins the end of the top-left segment back to the first point, which draws the top
			// edge.
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		/// <summary>
		/// Goes clockwise from the top-left corner. The bit literals 1, 2, 8 and 4 equal TopLeft,
		/// TopRight, BottomRight and BottomLeft. A flagged corner gets a 90-degree arc inside a
		/// square of side 2*pRadius at that corner; for example, with (0,0,99,24) and radius 6, the
		/// top-right arc box is (87,0,12,12). An unflagged corner gets two lines through the corner
		/// point.
		/// </summary>
		public static GraphicsPath CreateRoundCorner(int pX, int pY, int pWidth, int pHeight, int pRadius, Corners pCorners)
		{
			int num = pX + pWidth;
			int num2 = pY + pHeight;
			int newX = num - pRadius;
			int newY = num2 - pRadius;
			int newX2 = pX + pRadius;
			int newY2 = pY + pRadius;
			int num3 = pRadius * 2;
			int newX3 = num - num3;
			int newY3 = num2 - num3;
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.StartFigure();
			bool flag = (1 & (int)pCorners) != 1;
			if (flag)
			{
				graphicsPath.AddLine(pX, newY2, pX, pY);
				graphicsPath.AddLine(pX, pY, newX2, pY);
			}
			else
			{
				graphicsPath.AddArc(pX, pY, num3, num3, 180f, 90f);
			}
			graphicsPath.AddLine(newX2, pY, newX, pY);
			flag = ((2 & (int)pCorners) != 2);
			if (flag)
			{
				graphicsPath.AddLine(newX, pY, num, pY);
				graphicsPath.AddLine(num, pY, num, newY2);
			}
			else
			{
				graphicsPath.AddArc(newX3, pY, num3, num3, 270f, 90f);
			}
			graphicsPath.AddLine(num, newY2, num, newY);
			flag = ((8 & (int)pCorners) != 8);
			if (flag)
			{
				graphicsPath.AddLine(num, newY, num, num2);
				graphicsPath.AddLine(num, num2, newX, num2);
			}
			else
			{
				graphicsPath.AddArc(newX3, newY3, num3, num3, 0f, 90f);
			}
			graphicsPath.AddLine(newX, num2, newX2, num2);
			flag = ((4 & (int)pCorners) != 4);
			if (flag)
			{
				graphicsPath.AddLine(newX2, num2, pX, num2);
				graphicsPath.AddLine(pX, num2, pX, newY);
			}
			else
			{
				graphicsPath.AddArc(pX, newY3, num3, num3, 90f, 90f);
			}
			graphicsPath.AddLine(pX, newY, pX, newY2);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}

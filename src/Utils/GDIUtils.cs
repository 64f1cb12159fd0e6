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
		/// pFillMode moves only leftEdgeBottom, rightEdgeBottom and bottomEdgeRight one pixel up or
		/// left.
		/// </summary>
		public static GraphicsPath CreateBorderPath(int pX, int pY, int pWidth, int pHeight, int pRadius, Corners pCorners = Corners.None, bool pFillMode = false)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.StartFigure();
			Point topLeft = new Point(pX, pY);
			Point bottomLeft = new Point(pX, pY + pHeight);
			Point topRight = new Point(pX + pWidth, pY);
			Point bottomRight = new Point(pX + pWidth, pY + pHeight);
			Point leftEdgeTop = new Point(pX, pY + pRadius);
			Point topEdgeLeft = new Point(pX + pRadius, pY);
			Point leftEdgeBottom = new Point(pX, pY + pHeight - pRadius - (pFillMode ? 1 : 0));
			Point bottomEdgeLeft = new Point(pX + pRadius, pY + pHeight);
			Point rightEdgeTop = new Point(pX + pWidth, pY + pRadius);
			Point topEdgeRight = new Point(pX + pWidth - pRadius, pY);
			Point rightEdgeBottom = new Point(pX + pWidth, pY + pHeight - pRadius - (pFillMode ? 1 : 0));
			Point bottomEdgeRight = new Point(pX + pWidth - pRadius - (pFillMode ? 1 : 0), pY + pHeight);
			int right = pWidth + pX;
			int bottom = pHeight + pY;
			if ((pCorners & Corners.TopRight) == Corners.TopRight)
			{
				graphicsPath.AddLine(topEdgeRight, rightEdgeTop);
			}
			else
			{
				graphicsPath.AddLines(new Point[]
				{
					topRight,
					new Point(right, bottom - pRadius)
				});
			}
			if ((pCorners & Corners.BottomRight) == Corners.BottomRight)
			{
				graphicsPath.AddLine(rightEdgeBottom, bottomEdgeRight);
			}
			else
			{
				graphicsPath.AddLines(new Point[]
				{
					bottomRight,
					new Point(right - pRadius, bottom)
				});
			}
			if ((pCorners & Corners.BottomLeft) == Corners.BottomLeft)
			{
				graphicsPath.AddLine(bottomEdgeLeft, leftEdgeBottom);
			}
			else
			{
				graphicsPath.AddLines(new Point[]
				{
					bottomLeft,
					new Point(pX, bottom - pRadius)
				});
			}
			if ((pCorners & Corners.TopLeft) == Corners.TopLeft)
			{
				graphicsPath.AddLine(leftEdgeTop, topEdgeLeft);
			}
			else
			{
				graphicsPath.AddLines(new Point[]
				{
					topLeft,
					new Point(pX + pRadius, pY)
				});
			}
			// Joins the end of the top-left segment back to the first point, which draws the top
			// edge.
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		/// <summary>
		/// Goes clockwise from the top-left corner. A flagged corner gets a 90-degree arc inside a
		/// square of side 2*pRadius at that corner; for example, with (0,0,99,24) and radius 6, the
		/// top-right arc box is (87,0,12,12). An unflagged corner gets two lines through the corner
		/// point.
		/// </summary>
		public static GraphicsPath CreateRoundCorner(int pX, int pY, int pWidth, int pHeight, int pRadius, Corners pCorners)
		{
			int right = pX + pWidth;
			int bottom = pY + pHeight;
			int rightInset = right - pRadius;
			int bottomInset = bottom - pRadius;
			int leftInset = pX + pRadius;
			int topInset = pY + pRadius;
			int diameter = pRadius * 2;
			int rightArcX = right - diameter;
			int bottomArcY = bottom - diameter;
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.StartFigure();
			if ((pCorners & Corners.TopLeft) != Corners.TopLeft)
			{
				graphicsPath.AddLine(pX, topInset, pX, pY);
				graphicsPath.AddLine(pX, pY, leftInset, pY);
			}
			else
			{
				graphicsPath.AddArc(pX, pY, diameter, diameter, 180f, 90f);
			}
			graphicsPath.AddLine(leftInset, pY, rightInset, pY);
			if ((pCorners & Corners.TopRight) != Corners.TopRight)
			{
				graphicsPath.AddLine(rightInset, pY, right, pY);
				graphicsPath.AddLine(right, pY, right, topInset);
			}
			else
			{
				graphicsPath.AddArc(rightArcX, pY, diameter, diameter, 270f, 90f);
			}
			graphicsPath.AddLine(right, topInset, right, bottomInset);
			if ((pCorners & Corners.BottomRight) != Corners.BottomRight)
			{
				graphicsPath.AddLine(right, bottomInset, right, bottom);
				graphicsPath.AddLine(right, bottom, rightInset, bottom);
			}
			else
			{
				graphicsPath.AddArc(rightArcX, bottomArcY, diameter, diameter, 0f, 90f);
			}
			graphicsPath.AddLine(rightInset, bottom, leftInset, bottom);
			if ((pCorners & Corners.BottomLeft) != Corners.BottomLeft)
			{
				graphicsPath.AddLine(leftInset, bottom, pX, bottom);
				graphicsPath.AddLine(pX, bottom, pX, bottomInset);
			}
			else
			{
				graphicsPath.AddArc(pX, bottomArcY, diameter, diameter, 90f, 90f);
			}
			graphicsPath.AddLine(pX, bottomInset, pX, topInset);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}

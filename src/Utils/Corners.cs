/*
 * Bit flags naming rectangle corners; combine them with | for several.
 */
using System;

namespace KFramework.Utils
{
	[Flags]
	public enum Corners
	{
		None = 0b0000,

		TopLeft = 0b0001,

		TopRight = 0b0010,

		BottomLeft = 0b0100,

		BottomRight = 0b1000,

		All = 0b1111
	}
}

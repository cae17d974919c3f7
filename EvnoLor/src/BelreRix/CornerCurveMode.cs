using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BelreRix
{
	/// <summary>
	/// Enumeration for Criteria for which corners to make are curved.
	/// </summary>
	[FlagsAttribute()]
	public enum CornerCurveMode
	{
		/// <summary>
		/// No corners will be curved.
		/// </summary>
		None = 0,
		/// <summary>
		/// Corner for the TopLeft side of the grid will be curved.
		/// </summary>
		TopLeft = 1,
		/// <summary>
		/// Corner for the TopRight side of the grid will be curved.
		/// </summary>
		TopRight = 2,
		/// <summary>
		/// Corners for the TopLeft and TopRight side of the grid will be curved.
		/// </summary>
		TopLeft_TopRight = TopLeft | TopRight,
		/// <summary>
		/// Corner for the BottomLeft side of the grid will be curved.
		/// </summary>
		BottomLeft = 4,
		/// <summary>
		/// Corners for the TopLeft and BottomLeft side of the grid will be curved.
		/// </summary>
		TopLeft_BottomLeft = TopLeft | BottomLeft,
		/// <summary>
		/// Corners for the TopRight and BottomLeft side of the grid will be curved.
		/// </summary>
		TopRight_BottomLeft = TopRight | BottomLeft,
		/// <summary>
		/// Corners for the TopLeft, TopRight, and BottomLeft side of the grid will be curved.
		/// </summary>
		TopLeft_TopRight_BottomLeft = TopLeft | TopRight | BottomLeft,
		/// <summary>
		/// Corner for the BottomRight side of the grid will be curved.
		/// </summary>
		BottomRight = 8,
		/// <summary>
		/// Corners for the BottomRight and TopLeft side of grid will be curved.
		/// </summary>
		BottomRight_TopLeft = BottomRight | TopLeft,
		/// <summary>
		/// Corners for the BottomRight and TopRight side of grid will be curved.
		/// </summary>
		BottomRight_TopRight = BottomRight | TopRight,
		/// <summary>
		/// Corners for the BottomRight, TopLeft, and TopRight side of grid will be curved.
		/// </summary>
		BottomRight_TopLeft_TopRight = BottomRight | TopLeft | TopRight,
		/// <summary>
		/// Corners for the BottomRight and BottomLeft side of grid will be curved.
		/// </summary>
		BottomRight_BottomLeft = BottomRight | BottomLeft,
		/// <summary>
		/// Corners for the BottomRight, TopLeft, and BottomLeft side of grid will be curved.
		/// </summary>
		BottomRight_TopLeft_BottomLeft = BottomRight | TopLeft | BottomLeft,
		/// <summary>
		/// Corners for the BottomRight, TopRight, and BottomLeft side of grid will be curved.
		/// </summary>
		BottomRight_TopRight_BottomLeft = BottomRight | TopRight | BottomLeft,
		/// <summary>
		/// All corners will be made are curved.
		/// </summary>
		All = TopLeft | TopRight | BottomLeft | BottomRight
	}
}

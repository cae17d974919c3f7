/*
 * Declares the gradient-direction and rounded-corner enums; inside BelreRix, this
 * LinearGradientMode takes precedence over the imported Drawing2D type of the same name.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Linear Gradient Mode 
    /// </summary>
    public enum LinearGradientMode
    {
        Horizontal,
        Vertical,
        ForwardDiagonal,
        BackwardDiagonal,
        None
    }

    /// <summary>
    /// Corner Curve Mode 
    /// </summary>
    [Flags]
    public enum CornerCurveMode
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        /// <summary>
        /// Each combined member is the bitwise OR of its single corners, e.g. TopLeft_TopRight = 1
        /// | 2 = 3, and All = 15 sets all four bits.
        /// </summary>
        TopLeft_TopRight = 3,
        BottomLeft = 4,
        TopLeft_BottomLeft = 5,
        TopRight_BottomLeft = 6,
        TopLeft_TopRight_BottomLeft = 7,
        BottomRight = 8,
        BottomRight_TopLeft = 9,
        BottomRight_TopRight = 10,
        BottomRight_TopLeft_TopRight = 11,
        BottomRight_BottomLeft = 12,
        BottomRight_TopLeft_BottomLeft = 13,
        BottomRight_TopRight_BottomLeft = 14,
        All = 15
    }
}

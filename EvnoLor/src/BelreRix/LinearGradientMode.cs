namespace BelreRix
{

    /// <summary>
    /// Enumeration for Linear Graident Mode
    /// </summary>
    public enum LinearGradientMode
    {
        /// <summary>
        /// Specifies a gradient from left to right.
        /// </summary>
        Horizontal = 0,
        /// <summary>
        /// Specifies a gradient from top to bottom. 
        /// </summary>
        Vertical = 1,
        /// <summary>
        /// Specifies a gradient from upper left to lower right.
        /// </summary>
        ForwardDiagonal = 2,
        /// <summary>
        /// Specifies a gradiant from upper right to lower left
        /// </summary>
        BackwardDiagonal = 3,
        /// <summary>
        /// System.Drawing.Drawing2D.LinearGradientMode stops at 3, so None has no counterpart there
        /// and cannot be cast straight to that type.
        /// </summary>
        None = 4
    }
}

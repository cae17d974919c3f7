using System;
namespace Telerik.WinControls.UI
{
    /// <summary>
    /// This class provides additional information about event <see cref="RadFontComboBoxElement.SelectedFontChanged">SelectedFontChanged</see>
    /// </summary>
    public class SelectedFontEventArgs : EventArgs
    {
        #region Public properties
        /// <summary>
        /// Gets or sets the Name of the selected font.
        /// </summary>
        public string SelectedFont
        {
            get;set;
        }

        #endregion
        #region Ctor

        /// <summary>
        /// Default ctor
        /// </summary>
        /// <param name="name">Font name</param>
        public SelectedFontEventArgs(string name)
        {
            // Holds only the font name, not a Font. The name is stored unchecked, so a handler may
            // receive null or an empty string.
            this.SelectedFont = name;
        }

        #endregion
    }
}

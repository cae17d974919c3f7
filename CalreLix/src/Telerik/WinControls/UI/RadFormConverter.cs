using System;
using System.Windows.Forms;
using System.ComponentModel;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Provides Telerik default functionality for Windows Forms such as persisting theme information.
    /// </summary>
    [Designer("Telerik.WinControls.UI.Design.RadFormConverterComponentDesigner, Telerik.WinControls.UI.Design, Version=2019.1.219.20, Culture=neutral, PublicKeyToken=5bb2a467cbec794e")]
    [System.ComponentModel.LicenseProvider(typeof(Telerik.Licensing.TelerikLicenseProvider))]
    [ToolboxItem(true)]
    public class RadFormConverter : Component
    {
        #region Constructor

        /// <summary>
        /// Creates an instance of the <see cref="Telerik.WinControls.UI.RadFormConverter">RadFormConverter</see> class.
        /// </summary>
        public RadFormConverter()
        {
            // The license is checked only when the component is created in a designer. Validate
            // throws if no license is granted. At run time the constructor does nothing.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                LicenseManager.Validate(this.GetType());
        }

        #endregion
    }
}

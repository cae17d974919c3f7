/*
 * Root element for the drop-down list that keeps three sizing properties out of serialization and
 * reports the plain root type for theming.
 */
using System;
using Telerik.WinControls.Primitives;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Represents a root element that is used by the <see cref="Telerik.WinControls.UI.RadDropDownList">RadDropDownList</see> control.
    /// </summary>
    public class RadDropDownListRootElement : RootRadElement
    {
        public override bool? ShouldSerializeProperty(PropertyDescriptor property)
        {
            // These three names always return false; every other property gets the base class
            // decision.
            if (property.Name == "MinSize" || property.Name == "MaxSize" || property.Name == "AutoSizeMode")
                return false;

            return base.ShouldSerializeProperty(property);
        }

        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(RootRadElement);
            }
        }
    }
}

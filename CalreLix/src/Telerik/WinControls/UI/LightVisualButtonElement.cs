/*
 * Light visual element that acts as a button: its type gets its own item state manager factory,
 * and its mouse-down state is cleared on mouse up and on mouse leave.
 */
using System;
using Telerik.WinControls.Styles;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    [System.ComponentModel.DefaultEvent("Click")]
    public class LightVisualButtonElement : LightVisualElement
    {
        /// <summary>
        /// A static constructor runs once before the type is first used, so the registration
        /// happens a single time.
        /// </summary>
        static LightVisualButtonElement()
        {
            ItemStateManagerFactoryRegistry.AddStateManagerFactory(new ItemStateManagerFactory(), typeof(LightVisualButtonElement));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clearing on leave keeps the element from staying marked as pressed when the button
            // is held and the pointer moves away.
            this.SetValue(RadElement.IsMouseDownProperty, false);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.SetValue(RadElement.IsMouseDownProperty, false);
        }
    }
}

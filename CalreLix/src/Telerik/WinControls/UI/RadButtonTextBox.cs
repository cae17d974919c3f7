/*
 * Windows Forms text box control that can carry button items on the left and right of its text.
 * CreateTextBoxElement supplies a RadButtonTextBoxElement, and each public property and the
 * ItemClicked event cast TextBoxElement to that type and forward to it, so the control keeps no
 * state of its own. Theming reports the RadTextBox class name so existing text box themes apply.
 */
using System;
using System.ComponentModel;
using Telerik.Licensing;
using Telerik.WinControls.Design;

namespace Telerik.WinControls.UI
{
    [ToolboxItem(true),
    Telerik.WinControls.Design.TelerikToolboxCategory("Editors"),
     LicenseProvider(typeof(TelerikLicenseProvider)),
     Designer("Telerik.WinControls.UI.Design.RadButtonTextBoxDesigner, Telerik.WinControls.UI.Design, Version=2019.1.219.20, Culture=neutral, PublicKeyToken=5bb2a467cbec794e")]
    public class RadButtonTextBox : RadTextBox
    {
        /// <summary>
        /// Returns the element's live collection, so items added here go straight into the
        /// right-hand stack; Content serialization makes the designer write out the items
        /// themselves.
        /// </summary>
        [Browsable(true),
        Category("Behavior"),
        Description("Returns the collection of buttons that appears on the right side of the text. "),
        RadEditItemsAction,
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadItemOwnerCollection RightButtonItems
        {
            get
            {
                return ((RadButtonTextBoxElement)TextBoxElement).RightButtonItems;
            }
        }

        [Browsable(true),
        Category("Behavior"),
        Description("Returns the collection of buttons that appears on the left side of the text. "),
        RadEditItemsAction,
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadItemOwnerCollection LeftButtonItems
        {
            get
            {
                return ((RadButtonTextBoxElement)TextBoxElement).LeftButtonItems;
            }
        }

        /// <summary>
        /// Forwarded to the element, where hiding the text box also makes the right-hand buttons
        /// share the freed width.
        /// </summary>
        [Browsable(true), DefaultValue(true),
        Category("Behavior"),
        Description("Shows/hides the inner text box."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowTextBox
        {
            get
            {
                return ((RadButtonTextBoxElement)TextBoxElement).ShowTextBox;
            }
            set
            {
                ((RadButtonTextBoxElement)TextBoxElement).ShowTextBox = value;
            }
        }

        /// <summary>
        /// Stored on the element, which reapplies it at once as the left margin of every button.
        /// </summary>
        [Browsable(true), DefaultValue(2),
        Category("Behavior"),
        Description("Gets or set the default space between the elements. "),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int DefaultElementsSpacing
        {
            get
            {
                return ((RadButtonTextBoxElement)TextBoxElement).DefaultElementSpacing;
            }
            set
            {
                ((RadButtonTextBoxElement)TextBoxElement).DefaultElementSpacing = value;
            }
        }

        /// <summary>
        /// Handlers attach directly to the element's event, so the sender they receive is the
        /// clicked button item, not this control.
        /// </summary>
        [Description("Fires when an item is clicked.")]
        public event EventHandler ItemClicked
        {
            add
            {
                ((RadButtonTextBoxElement)TextBoxElement).ItemClicked += value;
            }
            remove
            {
                ((RadButtonTextBoxElement)TextBoxElement).ItemClicked -= value;
            }
        }

        /// <summary>
        /// Every cast to RadButtonTextBoxElement in this class depends on this factory; a subclass
        /// returning another element type would make those casts throw InvalidCastException.
        /// </summary>
        protected override RadTextBoxElement CreateTextBoxElement()
        {
            return new RadButtonTextBoxElement();
        }

        public override string ThemeClassName
        {
            get
            {
                //Ensure all other elements are treated as RadTextBoxElement in the current theme
                return typeof(RadTextBox).FullName;
            }
        }
    }
}

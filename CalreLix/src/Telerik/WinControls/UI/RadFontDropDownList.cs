/*
 * Font picker control built on a popup editor whose element is a RadFontPopupEditorElement
 * supplied by CreateElement. Each property and both events cast PopupEditorElement to that type
 * and forward to it, so the font list, selection, hover preview and recently used fonts all live
 * on the element. The external popup container mechanism is disabled: AssociatedControl always
 * returns null and setting it at runtime does nothing. Theming uses the RadDropDownList class
 * name.
 */
using System;
using System.ComponentModel;
using Telerik.Licensing;
using Telerik.WinControls.Design;

namespace Telerik.WinControls.UI
{
    [Telerik.WinControls.Design.TelerikToolboxCategory("Editors")]
    [DefaultEvent("SelectedFontChanged")]
    [LicenseProvider(typeof(Telerik.Licensing.TelerikLicenseProvider))]
    [Designer("Telerik.WinControls.UI.Design.RadFontDropDownListDesigner, Telerik.WinControls.UI.Design, Version=2019.1.219.20, Culture=neutral, PublicKeyToken=5bb2a467cbec794e")]
    [ToolboxItem(true)]
    public class RadFontDropDownList : RadPopupEditor
    {

        /// <summary>
        /// Always null and hidden from the designer and IntelliSense, so no external
        /// RadPopupContainer is exposed through this control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override RadPopupContainer AssociatedControl
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// Lets existing RadDropDownList themes style this control.
        /// </summary>
        public override string ThemeClassName
        {
            get
            {
                return typeof(RadDropDownList).FullName;
            }
        }


        /// <summary>
        /// Forwarded to the element, where it enables the preview font functionality.
        /// </summary>
        [Description("Enable or disables the preview font functionality.")]
        public bool SelectOnHover
        {
            get
            {
                return ((RadFontPopupEditorElement)this.PopupEditorElement).SelectOnHover;
            }
            set
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).SelectOnHover = value;
            }
        }

        [Browsable(false),
        Description("This property returns the underlying RadListView.")]
        public RadListView FontListView
        {
            get
            {
                return ((RadFontPopupEditorElement)this.PopupEditorElement).FontListView;
            }
        }


        /// <summary>
        /// Read-only; the value is tracked by the element as the pointer moves over the open list.
        /// </summary>
        [Description("Gets the hovered font when the drop down is opened.")]
        public string PreviewFont
        {
            get
            {
                return ((RadFontPopupEditorElement)this.PopupEditorElement).PreviewFont;
            }
        }

        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated code.
        /// </summary>
        [Description("This property gets or sets the selected font.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedFont
        {
            get
            {
                return ((RadFontPopupEditorElement)this.PopupEditorElement).SelectedFont;
            }
            set
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).SelectedFont = value;
            }
        }

        /// <summary>
        /// DefaultValue only tells the designer when to serialize; the actual starting count comes
        /// from the element.
        /// </summary>
        [DefaultValue(10),
        Description("This property controls the number of items displayed in the Recently Used Fonts group.")]
        public int RecentlyUsedItemsCount
        {
            get
            {
                return ((RadFontPopupEditorElement)this.PopupEditorElement).RecentlyUsedItemsCount;
            }
            set
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).RecentlyUsedItemsCount = value;
            }
        }

        [DefaultValue(true),
        Description("This property shows/hides the Recently Used Fonts group.")]
        public bool ShowRecentlyUsedFonts
        {
            get
            {
                return ((RadFontPopupEditorElement)this.PopupEditorElement).ShowRecentlyUsedFonts;
            }
            set
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).ShowRecentlyUsedFonts = value;
            }
        }

        /// <summary>
        /// Subscriptions are stored on the element's event, so handlers see the element as the
        /// raiser.
        /// </summary>
        [Description("Fires when the selected font is changed.")]
        public event SelectedFontEventHandler SelectedFontChanged
        {
            add
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).SelectedFontChanged += value;
            }
            remove
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).SelectedFontChanged -= value;
            }
        }

        [Description("Fires when the hovered font is changed.")]
        public event SelectedFontEventHandler PreviewFontChanged
        {
            add
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).PreviewFontChanged += value;
            }
            remove
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).PreviewFontChanged -= value;
            }
        }

        /// <summary>
        /// Every cast to RadFontPopupEditorElement in this class depends on this factory.
        /// </summary>
        protected override RadPopupEditorElement CreateElement()
        {
            return new RadFontPopupEditorElement();
        }

        /// <summary>
        /// Empty on purpose to match the null AssociatedControl: assigning a container at runtime
        /// has no effect.
        /// </summary>
        public override void SetAssociatedControlRuntime(RadPopupContainer associatedControl)
        {
        }
    }
}

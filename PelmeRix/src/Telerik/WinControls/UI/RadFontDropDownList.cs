/*
 * A font-picking drop-down control built on RadPopupEditor that keeps no font state of its own.
 * CreateElement supplies a RadFontPopupEditorElement, and every property and event below casts
 * PopupEditorElement to that type and forwards to it. The element therefore holds the selected and
 * hovered font, the recently used list and the list view. The base popup-container mechanism is
 * switched off: AssociatedControl always returns null and attaching a container is ignored.
 */
namespace Telerik.WinControls.UI
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing.Design;

    [System.ComponentModel.DesignerAttribute("Telerik.WinControls.UI.Design.RadFontDropDownListDesigner, Telerik.WinControls.UI.Design, Version=2019.1.219.20, Culture=neutral, PublicKeyToken=5bb2a467cbec794e")]
    [System.ComponentModel.LicenseProviderAttribute(typeof(Telerik.Licensing.TelerikLicenseProvider))]
    [System.ComponentModel.DefaultEventAttribute("SelectedFontChanged")]
    [Telerik.WinControls.Design.TelerikToolboxCategoryAttribute("Editors")]
    [System.ComponentModel.ToolboxItemAttribute(true)]
    public class RadFontDropDownList : RadPopupEditor
    {
        #region Overrides

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public override RadPopupContainer AssociatedControl
        {
            get
            {
                // Always null, so callers of the base editor see no popup container; the
                // attributes above hide the property from the designer and IntelliSense.
                return null;
            }
        }

        /// <summary>
        /// Every cast in this class depends on this element type; a subclass returning a different
        /// element would make each property and event accessor throw InvalidCastException.
        /// </summary>
        protected override RadPopupEditorElement CreateElement()
        {
            return new RadFontPopupEditorElement();
        }

        /// <summary>
        /// Left empty so a container passed in at runtime is discarded and AssociatedControl stays
        /// null.
        /// </summary>
        public override void SetAssociatedControlRuntime(RadPopupContainer associatedControl)
        {

        }

        public override string ThemeClassName
        {
            get
            {
                // Reports the drop-down list's theme class name, so themes style this control like
                // a RadDropDownList.
                return typeof(RadDropDownList).FullName;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether to preview the hovered font or not.
        /// </summary>
        [Description("Enable or disables the preview font functionality.")]
        public bool SelectOnHover
        {
            get
            {
                // Read straight from the element on each access; no copy is cached here.
                return ((RadFontPopupEditorElement)this.PopupEditorElement).SelectOnHover;
            }
            set
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).SelectOnHover = value;
            }
        }

        /// <summary>
        /// Gets the underlying RadListView.
        /// </summary>
        [Browsable(false)]
        [Description("This property returns the underlying RadListView.")]
        public RadListView FontListView
        {
            get
            {
                return ((RadFontPopupEditorElement)this.PopupEditorElement).FontListView;
            }
        }

        /// <summary>
        /// Gets the hovered font when the drop down is opened.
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
        /// Gets the selected font.
        /// </summary>
        [Description("This property gets or sets the selected font.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedFont
        {
            get
            {
                // Hidden from designer serialization, so a value chosen at design time is not
                // written to generated code and must be set in code at runtime.
                return ((RadFontPopupEditorElement)this.PopupEditorElement).SelectedFont;
            }
            set
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).SelectedFont = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of items in the Recently Used groop.
        /// </summary>
        [DefaultValue(10)]
        [Description("This property controls the number of items displayed in the Recently Used Fonts group.")]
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

        /// <summary>
        /// Gets or sets whether to show or hide the Recently Used groop.
        /// </summary>
        [DefaultValue(true)]
        [Description("This property shows/hides the Recently Used Fonts group.")]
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

        #endregion

        #region Events

        [Description("Fires when the selected font is changed.")]
        public event SelectedFontEventHandler SelectedFontChanged
        {
            // Handlers are attached to the element itself, so removing one must go through this
            // control or the element's own event to take effect.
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
            // Forwards like SelectedFontChanged, tracking the hovered font exposed by PreviewFont
            // rather than the selected one.
            add
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).PreviewFontChanged += value;
            }
            remove
            {
                ((RadFontPopupEditorElement)this.PopupEditorElement).PreviewFontChanged -= value;
            }
        }

        #endregion
    }
}

/*
 * Hosts a tabbed title bar that fills its parent form: tabs, left and right quick-access items,
 * caption text, an icon and window buttons. Nearly every visual property and several events are
 * passed straight through to one RadTabbedFormControlElement created in CreateChildItems, so the
 * control holds little state of its own. Tab lifecycle changes reach the control through its
 * protected internal On* methods. Each of these updates the tab and the element first and then
 * raises a public event, which SuspendEvents can silence. The control also keeps its caption text
 * in step with the parent form's text. It answers WM_NCHITTEST so that empty caption areas let the
 * form underneath handle the mouse.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Design;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.Docking;
using System.Drawing.Design;
using Telerik.WinControls.UI.Design;
using Telerik.Licensing;
using Telerik.WinControls.CodedUI;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Registered as a container whose default event is SelectedTabChanged. It is kept out of the
    /// toolbox, and the designer type named in the attribute handles design-time support.
    /// </summary>
    [Designer("Telerik.WinControls.UI.Design.RadTabbedFormControlDesigner, Telerik.WinControls.UI.Design, Version=2019.1.219.20, Culture=neutral, PublicKeyToken=5bb2a467cbec794e")]
    [LicenseProvider(typeof(TelerikLicenseProvider))]
    [DefaultEvent("SelectedTabChanged")]
    [TelerikToolboxCategory("Containers")]
    [DefaultProperty("Tabs")]
    [ToolboxItem(false)]
    public class RadTabbedFormControl : RadNCEnabledControl
    {
        #region Fields

        /// <summary>
        /// The single element that renders the whole title bar. Most properties and the drag, drop,
        /// creating and context-menu events are routed through it, so it must exist before any of
        /// them are used.
        /// </summary>
        private RadTabbedFormControlElement tabbedFormControlElement;
        /// <summary>
        /// Created once in Construct through the overridable CreateTabsInstance factory, and
        /// returned as is by Tabs.
        /// </summary>
        RadTabbedFormControlTabCollection tabs;
        /// <summary>
        /// Read by WmNCHitTest through CompositionEnabled. Every hit-test pass-through to the form
        /// requires this flag as well as DWM composition being on.
        /// </summary>
        bool compositionEnabled = false;
        /// <summary>
        /// Kept so that the TextChanged handler added in OnParentChanged can be removed from the
        /// same form later, when the parent changes or the control is disposed.
        /// </summary>
        private Form parentForm;

        /// <summary>
        /// Set and cleared only by EnableTabIndexChange and DisableTabIndexChange, and read through
        /// AllowTabIndexChange.
        /// </summary>
        bool allowTabIndexChange = false;
        /// <summary>
        /// Nesting counter for SuspendEvents and ResumeEvents. Any value above zero makes
        /// CanRaiseEvents return false.
        /// </summary>
        byte suspendEvents = 0;

        /// <summary>
        /// Identity keys into the component's Events list, one per event stored there. They only
        /// need to be distinct objects, which the static constructor guarantees.
        /// </summary>
        private static object TabAddingEventKey;
        private static object TabAddedEventKey;
        private static object TabRemovingEventKey;
        private static object TabRemovedEventKey;
        private static object TabItemIndexChangingEventKey;
        private static object TabItemIndexChangedEventKey;
        private static object TabsClearingEventKey;
        private static object TabsClearedEventKey;
        private static object SelectedTabChangingEventKey;
        private static object SelectedTabChangedEventKey;
        private static object NewTabRequestedEventKey;

        #endregion

        #region Static Constructor

        /// <summary>
        /// Gives each event key its own new object, so that no two events share a slot in the
        /// EventHandlerList.
        /// </summary>
        static RadTabbedFormControl()
        {
            TabAddingEventKey = new object();
            TabAddedEventKey = new object();
            TabRemovingEventKey = new object();
            TabRemovedEventKey = new object();
            TabItemIndexChangingEventKey = new object();
            TabItemIndexChangedEventKey = new object();
            TabsClearingEventKey = new object();
            TabsClearedEventKey = new object();
            SelectedTabChangingEventKey = new object();
            SelectedTabChangedEventKey = new object();
            NewTabRequestedEventKey = new object();
        }

        #endregion

        #region Constructors

        private System.Drawing.Font keyTipFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);

        /// <summary>
        /// Starts as a non-autosized, non-validating control docked to Fill. The Dock setter later
        /// refuses every other dock style.
        /// </summary>
        public RadTabbedFormControl()
        {
            this.AutoSize = false;
            this.CausesValidation = false;
            this.Dock = DockStyle.Fill;
        }

        #endregion

        #region Initialize



        /// <summary>
        /// Runs the base construction and then builds the tab collection, so Tabs is never null
        /// once construction has finished.
        /// </summary>
        protected override void Construct()
        {
            base.Construct();

            this.tabs = this.CreateTabsInstance();
        }

        protected override void InitializeRootElement(RootRadElement rootElement)
        {
            base.InitializeRootElement(rootElement);
        }

        /// <summary>
        /// The base dispose runs first. The parent form's TextChanged subscription is then removed
        /// and the reference cleared, so the form does not keep calling back into a disposed
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (parentForm != null)
            {
                parentForm.TextChanged -= new EventHandler(ParentForm_TextChanged);
                parentForm = null;
            }
        }

        /// <summary>
        /// Builds the element tree. The tabbed element is created, given this control as its Owner
        /// and added under the root.
        /// </summary>
        protected override void CreateChildItems(RadElement parent)
        {
            this.tabbedFormControlElement = new RadTabbedFormControlElement();
            this.tabbedFormControlElement.Owner = this;
            this.RootElement.Children.Add(this.tabbedFormControlElement);
            // The tabbed element is passed as the parent here, so any children the base class
            // creates end up inside it rather than directly under the root.
            base.CreateChildItems(this.tabbedFormControlElement);
        }

        #endregion

        #region Events

        /// <summary>
        /// ItemDropping, ItemDropped, ItemCreating and ContextMenuOpening are not stored on the
        /// control; handlers are attached directly to the element. If the element does not exist
        /// yet, adding a handler does nothing and the subscription is lost; removing one likewise
        /// has no effect.
        /// </summary>
        public event EventHandler<RadTabbedFormControlItemDroppingEventArgs> ItemDropping
        {
            add
            {
                if (this.tabbedFormControlElement != null)
                {
                    this.tabbedFormControlElement.ItemDropping += value;
                }
            }
            remove
            {
                if (this.tabbedFormControlElement != null)
                {
                    this.tabbedFormControlElement.ItemDropping -= value;
                }
            }
        }

        public event EventHandler<RadTabbedFormControlItemDroppedEventArgs> ItemDropped
        {
            add
            {
                if (this.tabbedFormControlElement != null)
                {
                    this.tabbedFormControlElement.ItemDropped += value;
                }
            }
            remove
            {
                if (this.tabbedFormControlElement != null)
                {
                    this.tabbedFormControlElement.ItemDropped -= value;
                }
            }
        }

        public event EventHandler<RadTabbedFormControlItemCreatingEventArgs> ItemCreating
        {
            add
            {
                if (this.tabbedFormControlElement != null)
                {
                    this.tabbedFormControlElement.ItemCreating += value;
                }
            }
            remove
            {
                if (this.tabbedFormControlElement != null)
                {
                    this.tabbedFormControlElement.ItemCreating -= value;
                }
            }
        }

        public event EventHandler<RadTabbedFormControlItemConextMenuOpeningEventArgs> ContextMenuOpening
        {
            add
            {
                if (this.tabbedFormControlElement != null)
                {
                    this.tabbedFormControlElement.ContextMenuOpening += value;
                }
            }
            remove
            {
                if (this.tabbedFormControlElement != null)
                {
                    this.tabbedFormControlElement.ContextMenuOpening -= value;
                }
            }
        }

        /// <summary>
        /// The remaining events are stored in the component's Events list under the static keys,
        /// and the matching On* methods below read them back.
        /// </summary>
        public event EventHandler<RadTabbedFormControlCancelEventArgs> TabAdding
        {
            add
            {
                this.Events.AddHandler(TabAddingEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(TabAddingEventKey, value);
            }
        }

        public event EventHandler<RadTabbedFormControlEventArgs> TabAdded
        {
            add
            {
                this.Events.AddHandler(TabAddedEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(TabAddedEventKey, value);
            }
        }

        public event EventHandler<RadTabbedFormControlCancelEventArgs> TabRemoving
        {
            add
            {
                this.Events.AddHandler(TabRemovingEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(TabRemovingEventKey, value);
            }
        }

        public event EventHandler<RadTabbedFormControlEventArgs> TabRemoved
        {
            add
            {
                this.Events.AddHandler(TabRemovedEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(TabRemovedEventKey, value);
            }
        }

        public event EventHandler<RadTabbedFormControlIndexChangingEventArgs> TabItemIndexChanging
        {
            add
            {
                this.Events.AddHandler(TabItemIndexChangingEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(TabItemIndexChangingEventKey, value);
            }
        }

        public event EventHandler<RadTabbedFormControlIndexChangedEventArgs> TabItemIndexChanged
        {
            add
            {
                this.Events.AddHandler(TabItemIndexChangedEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(TabItemIndexChangedEventKey, value);
            }
        }

        /// <summary>
        /// Uses the standard CancelEventHandler. A handler setting Cancel can signal the tab
        /// collection that raised OnTabsClearing not to clear.
        /// </summary>
        public event CancelEventHandler TabsClearing
        {
            add
            {
                this.Events.AddHandler(TabsClearingEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(TabsClearingEventKey, value);
            }
        }

        public event EventHandler TabsCleared
        {
            add
            {
                this.Events.AddHandler(TabsClearedEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(TabsClearedEventKey, value);
            }
        }

        public event EventHandler<RadTabbedFormControlCancelEventArgs> SelectedTabChanging
        {
            add
            {
                this.Events.AddHandler(SelectedTabChangingEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(SelectedTabChangingEventKey, value);
            }
        }

        public event EventHandler SelectedTabChanged
        {
            add
            {
                this.Events.AddHandler(SelectedTabChangedEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(SelectedTabChangedEventKey, value);
            }
        }

        public event EventHandler<RadTabbedFormControlNewTabRequestedEventArgs> NewTabRequested
        {
            add
            {
                this.Events.AddHandler(NewTabRequestedEventKey, value);
            }
            remove
            {
                this.Events.RemoveHandler(NewTabRequestedEventKey, value);
            }
        }

        /// <summary>
        /// Suppresses the execution of the events.
        /// </summary>
        public void SuspendEvents()
        {
            // Calls nest: two SuspendEvents calls need two ResumeEvents calls before events are
            // raised again.
            this.suspendEvents++;
        }

        /// <summary>
        /// Resumes the execution of the events.
        /// </summary>
        public void ResumeEvents()
        {
            // Clamps at zero, so an extra ResumeEvents is ignored instead of underflowing the
            // byte.
            if (this.suspendEvents > 0)
            {
                this.suspendEvents--;
            }
        }

        /// <summary>
        /// Every event raiser in this class checks this property, except OnNewTabRequested. While
        /// the counter is positive it returns false; otherwise the base component's answer applies.
        /// </summary>
        protected override bool CanRaiseEvents
        {
            get
            {
                if (this.suspendEvents > 0)
                {
                    return false;
                }

                return base.CanRaiseEvents;
            }
        }

        #endregion

        #region Theme

        /// <summary>
        /// Uses typeof rather than GetType, so derived controls get the same theme styling as this
        /// class unless they override the property.
        /// </summary>
        public override string ThemeClassName
        {
            get
            {
                return typeof(RadTabbedFormControl).FullName;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// This and the following layout and visibility properties keep no copy on the control.
        /// Reads and writes go straight to the element, so the element's values are the only source
        /// of truth.
        /// </summary>
        [Description("Gets or sets the height of the extended title bar.")]
        [Category(PropertyCategories.Behavior)]
        [DefaultValue(30)]
        public virtual int CaptionHeight
        {
            get
            {
                return this.TabbedFormControlElement.CaptionHeight;
            }
            set
            {
                this.TabbedFormControlElement.CaptionHeight = value;
            }
        }
      
        [Category(PropertyCategories.Behavior)]
        [DefaultValue(false)]
        [Description("Gets or sets whether the element holding the text is visible.")]
        public virtual bool ShowText
        {
            get
            {
                return this.TabbedFormControlElement.ShowText;
            }
            set
            {
                this.TabbedFormControlElement.ShowText = value;
            }
        }
     
        [Category(PropertyCategories.Behavior)]
        [DefaultValue(false)]
        [Description("Gets or sets a value indicating whether an icon is displayed in the caption bar of the form.")]
        public virtual bool ShowIcon
        {
            get
            {
                return this.TabbedFormControlElement.ShowIcon;
            }
            set
            {
                this.TabbedFormControlElement.ShowIcon = value;
            }
        }
      
        [Category(PropertyCategories.Behavior)]
        [DefaultValue(false)]
        [Description("Gets or sets whether pin button will be displayed in the tab.")]
        public virtual bool ShowTabPinButton
        {
            get
            {
                return this.TabbedFormControlElement.ShowTabPinButton;
            }
            set
            {
                this.TabbedFormControlElement.ShowTabPinButton = value;
            }
        }
      
        [Category(PropertyCategories.Behavior)]
        [DefaultValue(true)]
        [Description("Gets or sets whether close button will be displayed in the tab.")]
        public virtual bool ShowTabCloseButton
        {
            get
            {
                return this.TabbedFormControlElement.ShowTabCloseButton;
            }
            set
            {
                this.TabbedFormControlElement.ShowTabCloseButton = value;
            }
        }
     
        [Category(PropertyCategories.Behavior)]
        [DefaultValue(true)]
        [Description("Gets or sets whether the new tab button will be visible.")]
        public virtual bool ShowNewTabButton
        {
            get
            {
                return this.TabbedFormControlElement.ShowNewTabButton;
            }
            set
            {
                this.TabbedFormControlElement.ShowNewTabButton = value;
            }
        }

        [Category(PropertyCategories.Behavior)]
        [DefaultValue(PinnedItemsPosition.Front)]
        [Description("Gets or sets whether the pinned items will be displayed at the front or at the back of the title bar.")]
        public virtual PinnedItemsPosition PinnedItemsPosition
        {
            get
            {
                return this.TabbedFormControlElement.PinnedItemsPosition;
            }
            set
            {
                this.TabbedFormControlElement.PinnedItemsPosition = value;
            }
        }

        [Category(PropertyCategories.Behavior)]
        [DefaultValue(TabItemDragMode.Immediate)]
        [Description("Gets or sets the drag mode of the tabs.")]
        public TabItemDragMode ItemDragMode
        {
            get
            {
                return this.TabbedFormControlElement.ItemDragMode;
            }
            set
            {
                this.TabbedFormControlElement.ItemDragMode = value;
            }
        }

        [Category(PropertyCategories.Behavior)]
        [DefaultValue(40)]
        [Description("Gets or sets the minimum width of the tab.")]
        public virtual int MinimumTabWidth
        {
            get
            {
                return this.TabbedFormControlElement.MinimumTabWidth;
            }
            set
            {
                this.TabbedFormControlElement.MinimumTabWidth = value;
            }
        }

        [Description("Gets or sets the default height of the tab.")]
        [Category("Behavior")]
        [DefaultValue(24)]
        public virtual int TabHeight
        {
            get { return this.TabbedFormControlElement.TabHeight; }
            set { this.TabbedFormControlElement.TabHeight = value; }
        }

        [Category(PropertyCategories.Behavior)]
        [DefaultValue(1)]
        [Description("Gets or sets the spacing between the tabs.")]
        public virtual int TabSpacing
        {
            get
            {
                return this.TabbedFormControlElement.TabSpacing;
            }
            set
            {
                this.TabbedFormControlElement.TabSpacing = value;
            }
        }

        [Description("Gets or sets the default width of the tab.")]
        [Category("Behavior")]
        [DefaultValue(240)]
        public virtual int TabWidth
        {
            get { return this.TabbedFormControlElement.TabWidth; }
            set { this.TabbedFormControlElement.TabWidth = value; }
        }

        /// <summary>
        /// The selection lives on the element's SelectedItem. The getter returns that item's Tab,
        /// or null when either the element or the selection is missing.
        /// </summary>
        [Description("Gets or sets the RadTabbedFormControlTab instance that is currently selected.")]
        [DefaultValue(null)]
        [Browsable(false)]
        public RadTabbedFormControlTab SelectedTab
        {
            get
            {
                if (this.tabbedFormControlElement == null || this.tabbedFormControlElement.SelectedItem == null)
                {
                    return null;
                }

                return this.tabbedFormControlElement.SelectedItem.Tab;
            }
            set
            {
                // Selecting the tab that is already selected, including null when nothing is
                // selected, returns at once and raises no events.
                if (this.SelectedTab == value)
                {
                    return;
                }

                // A tab whose Owner is a different control is rejected. A null value passes this
                // check, so clearing the selection goes through the normal path below.
                if (value != null && value.Owner != this)
                {
                    throw new ArgumentException("SelectedTab must be owned by the same RadTabbedFormControl");
                }

                // The event args carry the proposed tab, so SelectedTabChanging handlers can
                // inspect it and set Cancel.
                RadTabbedFormControlCancelEventArgs e = new RadTabbedFormControlCancelEventArgs(value);

                // While events are suspended this returns without calling handlers. Cancel then
                // stays false and the selection always changes.
                this.OnSelectedTabChanging(e);

                if (e.Cancel)
                {
                    return;
                }

                // The element performs the actual switch. SelectedTabChanged follows only after
                // the switch, so handlers reading SelectedTab see the new tab.
                this.SetSelectedTab(new RadTabbedFormControlEventArgs(value));
                this.OnSelectedTabChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The instance is created during Construct and never replaced.
        /// </summary>
        [Description("Gets the collection of tabs.")]
        public RadTabbedFormControlTabCollection Tabs
        {
            get
            {
                return this.tabs;
            }
        }

        /// <summary>
        /// Internal switch that WmNCHitTest requires before it makes any caption area transparent
        /// to hit testing.
        /// </summary>
        internal bool CompositionEnabled
        {
            get
            {
                return this.compositionEnabled;
            }
            set
            {
                this.compositionEnabled = value;
            }
        }

        /// <summary>
        /// 400 by 50 logical pixels, scaled for the current DPI, for example to 800 by 100 at 200
        /// percent scaling.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return RadControl.GetDpiScaledSize(new Size(400, 50));
            }
        }

        /// <summary>
        /// Hidden from the designer and from serialization. The constructor sets it to false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category(PropertyCategories.Layout)]
        public override bool AutoSize
        { 
            get
            { 
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// Hidden from the designer because the control must fill its parent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                // Any value other than Fill is silently ignored, so the control stays filled even
                // if a designer or caller assigns another style.
                if (value != DockStyle.Fill)
                {
                    return;
                }

                base.Dock = value;
            }
        }

        [Browsable(true)]
        public override ImageList SmallImageList
        {
            get
            {
                return base.SmallImageList;
            }
            set
            {
                base.SmallImageList = value;
            }
        }

        /// <summary>
        /// The caption text is stored on the element. The getter therefore reflects what the title
        /// bar shows, not the base control's Text.
        /// </summary>
        [Localizable(true)]
        public override string Text
        {
            get
            {
                return this.TabbedFormControlElement.Text;
            }
            set
            {
                // When the direct parent is a RadForm using the tabbed form behavior, the form's
                // own text is updated first. The parent's TextChanged handler, when attached, then
                // writes the same value back to the element before the line below does so again.
                RadForm radForm = this.Parent as RadForm;
                if (radForm != null && radForm.FormBehavior is RadTabbedFormBehavior)
                {
                    radForm.Text = value;
                }
                this.TabbedFormControlElement.Text = value;
            }
        }

        /// <summary>
        /// Declared with public bool and no override. It forwards to the base property and is
        /// hidden from the property grid; the constructor sets it to false.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool CausesValidation
        {
            get
            {
                return base.CausesValidation;
            }
            set
            {
                base.CausesValidation = value;
            }
        }

        /// <summary>
        /// Gets the left LeftItemsContainer element
        /// </summary>
        [Category(PropertyCategories.Action)]
        [Browsable(true)]
        [Description("Gets the left LeftItemsContainer element")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadQuickAccessToolBar LeftItemsContainer
        {
            get
            {
                return this.TabbedFormControlElement.LeftItemsContainer;
            }
        }

        /// <summary>
        /// Gets the collection containing the left items of the RadQuickAccessToolbarElement element.
        /// </summary>
        [RadEditItemsAction]
        [Category(PropertyCategories.Data)]
        [Browsable(true)]
        [RadNewItem("Type here", true, false)]
        [RadDescription("QuickAccessMenuItems", typeof(RadTabbedFormControlElement))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual RadItemOwnerCollection LeftItems
        {
            get
            {
                return this.TabbedFormControlElement.LeftItems;
            }
        }

        /// <summary>
        /// Gets the right RightItemsContainer element
        /// </summary>
        [Category(PropertyCategories.Action)]
        [Browsable(true)]
        [Description("Gets the right RightItemsContainer element")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadQuickAccessToolBar RightItemsContainer
        {
            get
            {
                return this.TabbedFormControlElement.RightItemsContainer;
            }
        }

        /// <summary>
        /// Gets the collection containing the right items of the RadQuickAccessToolbarElement element.
        /// </summary>
        [RadEditItemsAction]
        [Category(PropertyCategories.Data)]
        [Browsable(true)]
        [RadNewItem("Type here", true, false)]
        [RadDescription("QuickAccessMenuItems", typeof(RadTabbedFormControlElement))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual RadItemOwnerCollection RightItems
        {
            get
            {
                return this.TabbedFormControlElement.RightItems;
            }
        }

        /// <summary>
        /// Gets the TabbedFormControlTabsElement element
        /// </summary>
        [Category(PropertyCategories.Action)]
        [Browsable(true)]
        [Description("Gets the TabbedFormControlTabsElement element")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadTabbedFormControlTabsElement TabbedFormControlTabsElement
        {
            // Reached through the element's caption, so it depends on the element and its caption
            // already existing.
            get
            {
                return this.TabbedFormControlElement.TabbedFormCaption.TabbedFormControlTabsElement;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadTabbedFormControlElement TabbedFormControlElement
        {
            get
            {
                return this.tabbedFormControlElement;
            }
        }

        [Category(PropertyCategories.Behavior)]
        [DefaultValue(true)]
        public bool MinimizeButton
        {
            get
            {
                return this.TabbedFormControlElement.MinimizeButton;
            }
            set
            {
                this.TabbedFormControlElement.MinimizeButton = value;
            }
        }

        [Category(PropertyCategories.Behavior)]
        [DefaultValue(true)]
        public bool MaximizeButton
        {
            get
            {
                return this.TabbedFormControlElement.MaximizeButton;
            }
            set
            {
                this.TabbedFormControlElement.MaximizeButton = value;
            }
        }

        [Category(PropertyCategories.Behavior)]
        [DefaultValue(true)]
        public bool CloseButton
        {
            get
            {
                return this.TabbedFormControlElement.CloseButton;
            }
            set
            {
                this.TabbedFormControlElement.CloseButton = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// Read-only view of the flag set by EnableTabIndexChange and cleared by
        /// DisableTabIndexChange.
        /// </summary>
        internal bool AllowTabIndexChange
        {
            get
            {
                return this.allowTabIndexChange;
            }
        }

        #endregion

        #region Event methods
        /// <summary>
        /// The feature tracking call runs before the CanRaiseEvents check, so a selection change is
        /// recorded even while events are suspended. An empty string stands in when nothing is
        /// selected.
        /// </summary>
        protected virtual void OnSelectedTabChanged(EventArgs e)
        {
            Telerik.WinControls.Analytics.ControlTraceMonitor.TrackAtomicFeature(this, "SelectionChanged",
                this.SelectedTab != null ? this.SelectedTab.Text : "");

            if (!this.CanRaiseEvents)
            {
                return;
            }

            EventHandler handler = (EventHandler)this.Events[SelectedTabChangedEventKey];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handlers receive the same args object the SelectedTab setter later inspects, so a Cancel
        /// set here stops the change.
        /// </summary>
        protected virtual void OnSelectedTabChanging(RadTabbedFormControlCancelEventArgs e)
        {
            if (!this.CanRaiseEvents)
            {
                return;
            }

            EventHandler<RadTabbedFormControlCancelEventArgs> handler = (EventHandler<RadTabbedFormControlCancelEventArgs>)this.Events[SelectedTabChangingEventKey];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Layout is suspended while the element switches tabs and resumed with false. This skips
        /// an immediate layout pass for the intermediate state; the element is left to update
        /// itself.
        /// </summary>
        protected virtual void SetSelectedTab(RadTabbedFormControlEventArgs e)
        {
            this.SuspendLayout();
            this.tabbedFormControlElement.OnSelectedTabChanged(e);
            this.ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Passes a message received by another component straight into this control's WndProc, so
        /// it gets the same hit-test handling as the control's own messages.
        /// </summary>
        protected internal virtual void ProcessParentNotifyMessage(ref Message m)
        {
            this.WndProc(ref m);
        }

        /// <summary>
        /// The handler is removed from the old parent before the new parent is captured. Without
        /// this, a control moved between forms would stay subscribed to the old one.
        /// </summary>
        protected override void OnParentChanged(System.EventArgs e)
        {
            if (this.parentForm != null)
            {
                this.parentForm.TextChanged -= new EventHandler(ParentForm_TextChanged);
            }
            // Only a Form parent is tracked. For any other parent the field becomes null and no
            // subscription is made.
            this.parentForm = this.Parent as Form;
            base.OnParentChanged(e);

            // After subscribing, the form's current text is copied into the caption at once, so
            // the title bar matches the form before the form's text next changes.
            if (this.parentForm != null)
            {
                parentForm.TextChanged += new EventHandler(ParentForm_TextChanged);
                tabbedFormControlElement.Text = this.Parent.Text;
            }
        }

        /// <summary>
        /// After normal key handling, the key data is passed to the behavior's key map for any
        /// shortcut processing it defines.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            this.Behavior.ProccessKeyMap(e.KeyData);
        }

        protected override void WndProc(ref Message m)
        {
            // Only the non-client hit-test message gets special handling; every other message goes
            // straight to the base.
            if (m.Msg == NativeMethods.WM_NCHITTEST)
            {
                // When DWM composition is on and WmNCHitTest has already set a result, returning
                // here keeps the base from overwriting that result.
                if (DWMAPI.IsCompositionEnabled && this.WmNCHitTest(ref m))
                {
                    return;
                }

                // While the Help cursor is active, a hit test over the caption's help button
                // returns without base processing. That point is then not treated as ordinary
                // client area during help mode.
                Form owner = this.FindForm();
                if (owner != null && System.Windows.Forms.Cursor.Current != null &&
                    System.Windows.Forms.Cursor.Current.Equals(System.Windows.Forms.Cursors.Help))
                {
                    RadElement element = ElementTree.GetElementAtPoint(this.PointToClient(System.Windows.Forms.Control.MousePosition));

                    if (element != null && element == this.TabbedFormControlElement.TabbedFormCaption.HelpButton)
                    {
                        return;
                    }
                }
            }
            // Reached for every message not consumed above, including hit tests that fell through
            // both special cases.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Returns true and sets msg.Result only when the point should pass through to the form.
        /// Otherwise it returns false and leaves the message untouched for normal processing.
        /// </summary>
        protected virtual bool WmNCHitTest(ref Message msg)
        {
            // Pass-through applies only when the owning form uses the tabbed form behavior. With
            // any other form this method always returns false.
            RadFormControlBase radForm = this.FindForm() as RadFormControlBase;
            if (radForm != null && radForm.FormBehavior is RadTabbedFormBehavior)
            {
                // WM_NCHITTEST packs screen coordinates into LParam. The Point(int) constructor
                // takes the low 16 bits as X and the high 16 bits as Y.
                Point pt = new Point((int)msg.LParam);

                // Converted to client coordinates so the point can be compared with element bounds
                // and used for element lookup.
                pt = this.PointToClient(pt);

                Rectangle iconPrimitiveBounds = this.TabbedFormControlElement.IconPrimitive.ControlBoundingRectangle;

                // A point over the icon primitive is made transparent only when the
                // CompositionEnabled flag is also set.
                if (iconPrimitiveBounds.Contains(pt) && this.CompositionEnabled)
                {
                    // -1 is HTTRANSPARENT, so Windows routes the hit test to the window
                    // underneath, here the hosting form, which can then handle it as caption area.
                    msg.Result = new IntPtr(-1);
                    return true;
                }
                else
                {
                    RadElement element = ElementTree.GetElementAtPoint(pt);

                    // The point counts as empty caption when no element is under it, when the
                    // element is the caption itself or when that element is hidden. Buttons and
                    // tabs keep normal hit testing.
                    if (((element == null || element is RadTabbedFormControlCaption) ||
                        element.Visibility == ElementVisibility.Hidden) && CompositionEnabled)
                    {
                        // The band starts at the top and ends at the frame border height plus the
                        // system caption height. For example, a 4-pixel border and a 23-pixel
                        // caption give 27.
                        Size borders = SystemInformation.FrameBorderSize;
                        int captionBottom = borders.Height + SystemInformation.CaptionHeight;

                        // A maximized window adds one more border height, so the example band
                        // grows from 27 to 31 pixels.
                        if (radForm.WindowState == FormWindowState.Maximized)
                        {
                            captionBottom += SystemInformation.FrameBorderSize.Height;
                        }

                        // Only points above the band's bottom edge pass through. Empty space lower
                        // in the control stays with this control.
                        if (pt.Y < captionBottom)
                        {
                            msg.Result = new IntPtr(-1);
                            return true;
                        }
                    }
                }
            }

            // Reached when the form is not a tabbed form, or when the point is outside every
            // transparent area.
            return false;
        }

        /// <summary>
        /// Fires when the tracked parent form's text changes, and copies that text into the caption
        /// element.
        /// </summary>
        private void ParentForm_TextChanged(object sender, EventArgs e)
        {
            // Normally the parent is the tracked form, so its text is used directly.
            if (this.Parent != null)
            {
                tabbedFormControlElement.Text = this.Parent.Text;
            }
            else
            {
                // With no parent, the containing form's text is used instead. If there is none,
                // the caption keeps its current text.
                Form parent = this.FindForm();
                if(parent != null)
                    tabbedFormControlElement.Text = parent.Text;
            }
        }

        /// <summary>
        /// After the base handles the direction change, the message queue is pumped. The element is
        /// then invalidated recursively and laid out at once, so the title bar is arranged for the
        /// new direction.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);

            Application.DoEvents();
            this.TabbedFormControlElement.InvalidateMeasure(true);
            this.TabbedFormControlElement.UpdateLayout();
        }

        /// <summary>
        /// Nothing in this class resets the flag on its own, so each Enable call relies on a
        /// matching DisableTabIndexChange.
        /// </summary>
        internal void EnableTabIndexChange()
        {
            this.allowTabIndexChange = true;
        }

        internal void DisableTabIndexChange()
        {
            this.allowTabIndexChange = false;
        }

        /// <summary>
        /// Replaces the standard child control collection with the tabbed control's own collection
        /// type, which is bound to this control.
        /// </summary>
        protected override System.Windows.Forms.Control.ControlCollection CreateControlsInstance()
        {
            return new RadTabbedFormControlCollection(this);
        }

        /// <summary>
        /// Overridable so that a derived control can supply its own tab collection type. Construct
        /// calls it exactly once.
        /// </summary>
        protected virtual RadTabbedFormControlTabCollection CreateTabsInstance()
        {
            return new RadTabbedFormControlTabCollection(this);
        }

        /// <summary>
        /// Unlike the other raisers, this one does not check CanRaiseEvents, so SuspendEvents does
        /// not silence NewTabRequested.
        /// </summary>
        protected internal virtual void OnNewTabRequested(RadTabbedFormControlNewTabRequestedEventArgs e)
        {
            EventHandler<RadTabbedFormControlNewTabRequestedEventArgs> handler = (EventHandler<RadTabbedFormControlNewTabRequestedEventArgs>)this.Events[NewTabRequestedEventKey];

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handlers can set Cancel on the shared args. When events are suspended no handler runs,
        /// and Cancel keeps whatever value the caller gave it.
        /// </summary>
        protected internal virtual void OnTabAdding(RadTabbedFormControlCancelEventArgs e)
        {
            if (!this.CanRaiseEvents)
            {
                return;
            }

            EventHandler<RadTabbedFormControlCancelEventArgs> handler = (EventHandler<RadTabbedFormControlCancelEventArgs>)this.Events[TabAddingEventKey];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The tab is attached to this control and the element is told about it before the event
        /// check. The tab is therefore wired up even while events are suspended; only TabAdded is
        /// muted.
        /// </summary>
        protected internal virtual void OnTabAdded(RadTabbedFormControlEventArgs e)
        {
            e.Tab.Attach(this);
            this.TabbedFormControlElement.OnTabAdded(e);

            if (!this.CanRaiseEvents)
            {
                return;
            }

            EventHandler<RadTabbedFormControlEventArgs> handler = (EventHandler<RadTabbedFormControlEventArgs>)this.Events[TabAddedEventKey];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handlers receive the caller's CancelEventArgs, so a Cancel set here is visible to the
        /// collection that raised it.
        /// </summary>
        protected internal virtual void OnTabsClearing(CancelEventArgs e)
        {
            if (!this.CanRaiseEvents)
            {
                return;
            }

            CancelEventHandler handler = (CancelEventHandler)this.Events[TabsClearingEventKey];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected internal virtual void OnTabsCleared(EventArgs e)
        {
            if (!this.CanRaiseEvents)
            {
                return;
            }

            EventHandler handler = (EventHandler)this.Events[TabsClearedEventKey];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected internal virtual void OnTabRemoving(RadTabbedFormControlCancelEventArgs e)
        {
            if (!this.CanRaiseEvents)
            {
                return;
            }

            EventHandler<RadTabbedFormControlCancelEventArgs> handler = (EventHandler<RadTabbedFormControlCancelEventArgs>)this.Events[TabRemovingEventKey];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The tab is detached and the element updated before the event check. Detaching first
        /// means handlers see a tab that no longer belongs to this control.
        /// </summary>
        protected internal virtual void OnTabRemoved(RadTabbedFormControlEventArgs e)
        {
            e.Tab.Detach();
            this.TabbedFormControlElement.OnTabRemoved(e);
            // Repaints the control to reflect the removed tab.
            this.Invalidate();

            if (!this.CanRaiseEvents)
            {
                return;
            }

            EventHandler<RadTabbedFormControlEventArgs> handler = (EventHandler<RadTabbedFormControlEventArgs>)this.Events[TabRemovedEventKey];
            if (handler != null)
            {
                handler(this, e);
            }

            // When the last tab is removed and no tab drag is in progress, the hosting
            // RadTabbedForm is closed. A drag of the last tab therefore does not close its form.
            // This step comes after the CanRaiseEvents return, so while events are suspended the
            // form stays open.
            if (this.Tabs.Count == 0 && !this.TabbedFormControlElement.ItemDragService.IsDragging)
            {
                RadTabbedForm tabbedForm = this.FindForm() as RadTabbedForm;
                if (tabbedForm != null)
                {
                    tabbedForm.Close();
                }
            }
        }

        /// <summary>
        /// Handlers get the index-changing args before the move. What they may change or cancel is
        /// defined by that args type.
        /// </summary>
        protected internal virtual void OnTabIndexChanging(RadTabbedFormControlIndexChangingEventArgs e)
        {
            if (!this.CanRaiseEvents)
            {
                return;
            }

            EventHandler<RadTabbedFormControlIndexChangingEventArgs> handler = (EventHandler<RadTabbedFormControlIndexChangingEventArgs>)this.Events[TabItemIndexChangingEventKey];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The element reorders its items before TabItemIndexChanged is raised, so handlers already
        /// see the new order.
        /// </summary>
        protected internal virtual void OnTabIndexChanged(RadTabbedFormControlIndexChangedEventArgs e)
        {
            this.TabbedFormControlElement.OnTabIndexChanged(e);

            if (!this.CanRaiseEvents)
            {
                return;
            }

            EventHandler<RadTabbedFormControlIndexChangedEventArgs> handler = (EventHandler<RadTabbedFormControlIndexChangedEventArgs>)this.Events[TabItemIndexChangedEventKey];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Falls back to the base accessibility object when custom accessibility objects are
        /// disabled.
        /// </summary>
        protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
        {
            if (!this.EnableRadAccessibilityObjects)
            {
                return base.CreateAccessibilityInstance();
            }

            return new RadTabbedFormControlAccessibilityObject(this);
        }

        #region CodedUIMethods

        /// <summary>
        /// Dispatches UI-automation requests on their type and message. Tabs are found by comparing
        /// each tab item's Text with request.ControlType. Once a branch matches, the base is not
        /// called, even if no tab matched.
        /// </summary>
        protected override void ProcessCodedUIMessage(ref IPCMessage request)
        {
            // A click request is handled only when the root element is valid. Otherwise the chain
            // continues, and such a request normally ends in the base handler.
            if (this.RootElement.IsInValidState(true) && request.Type == IPCMessage.MessageTypes.ExecuteMethod
                && request.Message == "ItemClick")
            {
                // The loop does not stop at the first match, so every tab whose item text equals
                // ControlType is clicked.
                for (int i = 0; i < this.Tabs.Count; i++)
                {
                    if (this.Tabs[i].Item.Text == request.ControlType)
                    {
                        this.Tabs[i].Item.CallDoClick(EventArgs.Empty);
                    }
                }
                return;
            }
            else if (request.Type == IPCMessage.MessageTypes.GetChildPropertyValue &&
                        request.Message == "Selected")
            {
                // Here the name comes from request.Data and is compared with the tab's Text, not
                // the item's. Data is replaced by true for a selected match and by false
                // otherwise.
                string name = request.Data.ToString();

                // For example, with tabs named A and B and B selected, a request whose Data is B
                // gets true, and one whose Data is A gets false.
                for (int i = 0; i < this.Tabs.Count; i++)
                {
                    if (this.Tabs[i].Item.IsSelected == true && name == this.Tabs[i].Text)
                    {
                        request.Data = true;
                        return;
                    }
                }
                request.Data = false;
                return;
            }
            else if (request.Type == IPCMessage.MessageTypes.SetChildPropertyValue
                && request.Message == "Selected")
            {
                // Selects only the first tab whose item text matches. If none match, nothing
                // changes and the request is left as it was.
                for (int i = 0; i < this.Tabs.Count; i++)
                {
                    if (this.Tabs[i].Item.Text == request.ControlType)
                    {
                        this.Tabs[i].Item.IsSelected = true;
                        return;
                    }
                }
            }
            else if (request.Type == IPCMessage.MessageTypes.SetChildPropertyValue
                && request.Message == "Text")
            {
                // Renames the first matching tab item to request.Data's string form. Later tabs
                // with the same text keep their names.
                for (int i = 0; i < this.Tabs.Count; i++)
                {
                    if (this.Tabs[i].Item.Text == request.ControlType)
                    {
                        this.Tabs[i].Item.Text = request.Data.ToString();
                        return;
                    }
                }
            }
            else if (request.Type == IPCMessage.MessageTypes.GetChildPropertyValue
                && request.Message == "Text")
            {
                // Returns the matched item's text, which equals the ControlType used for the
                // match. Without a match, Data is left unchanged.
                for (int i = 0; i < this.Tabs.Count; i++)
                {
                    if (this.Tabs[i].Item.Text == request.ControlType)
                    {
                        request.Data = this.Tabs[i].Item.Text;
                        return;
                    }
                }
            }
            else if (request.Type == IPCMessage.MessageTypes.GetPropertyValue && request.Message == "SelectedIndex")
            {
                // Returns the position of the first selected tab. When no tab is selected, Data
                // keeps whatever value it had.
                for (int i = 0; i < this.Tabs.Count; i++)
                {
                    if (this.Tabs[i].Item.IsSelected == true)
                    {
                        request.Data = i;
                        return;
                    }
                }
            }
            else if (request.Type == IPCMessage.MessageTypes.SetPropertyValue
                && request.Message == "SelectedIndex")
            {
                // Data is parsed from its string form, so a value like 2 or "2" both select index
                // 2.
                int currentItem = int.Parse(request.Data.ToString());

                // An index outside zero to Count minus one is ignored. With three tabs, 3 or -1
                // changes nothing.
                if (currentItem >= 0 && currentItem < this.Tabs.Count)
                {
                    this.Tabs[currentItem].Item.IsSelected = true;
                }

                return;
            }
            else if (request.Type == IPCMessage.MessageTypes.GetPropertyValue
                && request.Message == "TabCount")
            {
                // Reports the current number of tabs in the Tabs collection.
                request.Data = this.Tabs.Count;
                return;
            }
            else if (request.Type == IPCMessage.MessageTypes.GetPropertyValue
              && request.Message == "SelectedTab")
            {
                // Returns the selected tab's ToString result.
                request.Data = this.SelectedTab.ToString();
                return;
            }
            else
            {
                // Requests that no branch recognized are handed to the base control's automation
                // handling.
                base.ProcessCodedUIMessage(ref request);
            }
        }
        #endregion

        #endregion
    }
}

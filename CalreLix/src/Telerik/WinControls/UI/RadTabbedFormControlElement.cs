/*
 * Builds the title bar and content area of a tabbed form. It holds the icon, the caption text, the
 * left and right quick access toolbars, the tab strip caption and a content element under them,
 * and places all of them by hand in MeasureOverride and ArrangeOverride. The read-only items list
 * mirrors the owning control's Tabs through OnTabAdded, OnTabRemoved, OnTabIndexChanged and
 * OnSelectedTabChanged. SetSelectedItem hides the old tab page and shows the new one. While the
 * owner has no window handle, those visibility changes are queued and replayed once the handle
 * exists. Tab drags go through the drag service: immediate mode reorders tabs during the drag, and
 * otherwise PerformItemDrop reorders on drop, moves the window, or tears the tab off into a new
 * RadTabbedForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.Localization;
using Telerik.WinControls.Localization;

namespace Telerik.WinControls.UI
{
	/// <summary>
	/// Hidden from COM and from the designer toolbox; the element is reached through its hosting
	/// control.
	/// </summary>
	[ComVisible(false), ToolboxItem(false)]
	public class RadTabbedFormControlElement : LightVisualElement
	{
        /// <summary>
        /// Pending tab visibility, keyed by the tab's hash code and recorded while the owner has no
        /// handle. A second request for the same tab overwrites the first, and an entry whose
        /// wanted state already equals tab.Visible is dropped, so only real changes are replayed.
        /// </summary>
        private Dictionary<int, ItemUpdateInfo> itemsToUpdateOnHandleCreated = new Dictionary<int, ItemUpdateInfo>();
        /// <summary>
        /// Inheritable flag that affects display: because of CanInheritValue, child elements can
        /// read the value set here for active or inactive styling, and a change repaints. Defaults
        /// to false.
        /// </summary>
        public static RadProperty IsTabbedFormActiveProperty = RadProperty.Register("IsTabbedFormActive", typeof(bool), typeof(RadTabbedFormControlElement),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.CanInheritValue | ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Inheritable window state that affects display, so nested elements can style themselves
        /// for a maximized or minimized window. Defaults to Normal.
        /// </summary>
        public static RadProperty TabbedFormWindowStateProperty = RadProperty.Register("TabbedFormWindowState", typeof(FormWindowState), typeof(RadTabbedFormControlElement),
            new RadElementPropertyMetadata(FormWindowState.Normal, ElementPropertyOptions.CanInheritValue | ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Defaults to Immediate. With Immediate, ProcessDragDrop returns early because reordering
        /// already happened during the drag. With None, OnItemDrag starts no drag at all.
        /// </summary>
        public static RadProperty ItemDragModeProperty = RadProperty.Register("ItemDragMode", typeof(TabItemDragMode),
            typeof(RadTabbedFormControlElement), new RadElementPropertyMetadata(TabItemDragMode.Immediate,
                ElementPropertyOptions.None));

        /// <summary>
        /// Image shape for the floating drag hint; null by default, which leaves the hint with no
        /// custom shape.
        /// </summary>
        public static RadProperty ItemDragHintProperty = RadProperty.Register("ItemDragHint", typeof(RadImageShape),
           typeof(RadTabbedFormControlElement), new RadElementPropertyMetadata(null,
               ElementPropertyOptions.None));

        /// <summary>
        /// Control whose ClientSizeChanged and VisibleChanged are hooked in UpdateReferences. It is
        /// kept so the handlers are detached from that same control when the tree changes and on
        /// dispose.
        /// </summary>
        private Control containerControl;
		/// <summary>
		/// Created in InitializeFields and disposed in DisposeManagedResources unless it is already
		/// disposed.
		/// </summary>
		private RadTabbedFormDragDropService itemDragService;

		private RadTabbedFormControl owner;
		/// <summary>
		/// Ordered items matching the owner's tabs. The indices used by SetItemIndex,
		/// GetNextItemIndex and the context menu handlers all refer to this list.
		/// </summary>
		private RadTabbedFormControlReadonlyCollection<RadTabbedFormControlItem> items;
        /// <summary>
        /// Changed only in SetSelectedItem, which raises ItemSelecting before the change and
        /// ItemSelected after it.
        /// </summary>
        private RadTabbedFormControlItem selectedItem;
        /// <summary>
        /// Found lazily in MeasureOverride or PaintOverride and never looked up again once set.
        /// </summary>
        private Form parentForm;
		private TextPrimitive captionText;
		private RadTabbedFormControlCaption tabbedFormCaption;
		private RadQuickAccessToolBar  leftItemsContainer;
        private RadQuickAccessToolBar rightItemsConainer;
		private ImagePrimitive iconPrimitive;
		private FillPrimitive captionFill;
		private BorderPrimitive captionBorder;
		private RadTabbedFormControlContentAreaElement contentAreaElement;
		/// <summary>
		/// Menu built by the last CreateDefaultContextMenu call; it is cleared and disposed when
		/// the next menu is built and on dispose.
		/// </summary>
		private RadDropDownMenu oldContextMenu;
		/// <summary>
		/// Null until IsWindowsSeven is first read; after that it holds the cached result.
		/// </summary>
		private bool? isWindowsSeven;
        /// <summary>
        /// Window created by the last tear-off in PerformItemDrop. OnTabbedFormControlCreating,
        /// OnControlAdded and OnNewTabbedFormShown work on it.
        /// </summary>
        private RadTabbedForm newTabbedForm;
        /// <summary>
        /// Tab of the item passed to StartItemDrag. OnTabbedFormControlCreating adds it to the new
        /// window's control during a tear-off.
        /// </summary>
        private RadTabbedFormControlTab draggedTab;

        static RadTabbedFormControlElement()
        {
            // Runs once per type, so every instance gets its visual states from
            // TabbedFormControlElementStateManager.
            ItemStateManagerFactoryRegistry.AddStateManagerFactory(new TabbedFormControlElementStateManager(), typeof(RadTabbedFormControlElement));
        }

        /// <summary>
        /// Fired when an item is clicked.
        /// </summary>
        public event EventHandler ItemClicked;

        /// <summary>Occurs when the item is about to display its context menu.</summary>
        public event EventHandler<RadTabbedFormControlItemConextMenuOpeningEventArgs> ContextMenuOpening;

        /// <summary>
        /// Fired when an item needs to be created. 
        /// Event handler can provide a custom item for the specified window to use.
        /// </summary>
        public event EventHandler<RadTabbedFormControlItemCreatingEventArgs> ItemCreating;

        /// <summary>
        /// Fires when an item is about to be selected.
        /// </summary>
        public event EventHandler<RadTabbedFormControlItemSelectingEventArgs> ItemSelecting;

        /// <summary>
        /// Fires when an item has been successfully selected.
        /// </summary>
        public event EventHandler<RadTabbedFormControlItemSelectedEventArgs> ItemSelected;

        /// <summary>
        /// Fired when items are added, removed, replaced, or reindexed.
        /// </summary>
        public event EventHandler<RadTabbedFormControlItemsChangedEventArgs> ItemsChanged;

        /// <summary>
        /// Fired when an item is about to be dropped.
        /// </summary>
        public event EventHandler<RadTabbedFormControlItemDroppingEventArgs> ItemDropping;

        /// <summary>
        /// Fired when the item is dropped on an another item.
        /// </summary>
        public event EventHandler<RadTabbedFormControlItemDroppedEventArgs> ItemDropped;

        /// <summary>Raises the MouseDown event.</summary>
        /// <param name="e">An object R that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base handler runs first; the caption forwarding below comes on top of it.
            base.OnMouseDown(e);

            // Presses over the icon are left to the icon's own MouseUp handling. Presses outside
            // both the icon and the caption bounds are handed to the caption explicitly, so it can
            // also react to the empty parts of the bar.
            if (!this.IconPrimitive.BoundingRectangle.Contains(e.Location) &&
                !this.TabbedFormCaption.BoundingRectangle.Contains(e.Location))
            {
                
                //we give opportunity the title bar child to fire MouseDown
                // this is neccessary for its containing tab behavior 
                this.TabbedFormCaption.CallDoMouseDown(e);
            }
        }

        /// <summary>Raises the MouseMove event.</summary>
        /// <param name="e">An object R that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Movement follows the same rule as mouse down: only points outside the icon and the
            // caption are forwarded.
            base.OnMouseMove(e);
            if (!this.IconPrimitive.BoundingRectangle.Contains(e.Location) &&
                 !this.TabbedFormCaption.BoundingRectangle.Contains(e.Location))
            {
                // While a tab drag is running, movement outside the caption is not forwarded, so
                // the caption does not react to moves that belong to the drag.
                if (ItemDragService.IsDragging)
                {
                    return;
                }

                this.TabbedFormCaption.CallDoMouseMove(e);
            } 
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // Only the icon is excluded here, unlike mouse down and move. The arguments are cast
            // to MouseEventArgs to read the location.
            if (!this.IconPrimitive.BoundingRectangle.Contains(((MouseEventArgs)e).Location))
            {
                // The caption's double-click handling decides what a double-click on the bar does.
                this.TabbedFormCaption.CallDoDoubleClick(e);
            }
        }

        /// <summary>
        /// Releasing the mouse over the icon opens the window's system menu. The form behavior is
        /// asked for a command id, and the id is posted back as WM_SYSCOMMAND.
        /// </summary>
        void iconPrimitive_MouseUp(object sender, MouseEventArgs e)
        {
            RadTabbedForm window = ElementTree.Control.FindForm() as RadTabbedForm;

            // Nothing happens unless the form is a RadTabbedForm with a handle, hosts this very
            // control, and has composition turned off.
            if (window == null || !window.IsHandleCreated || window.TabbedFormControl != this.ElementTree.Control || window.TabbedFormControl.CompositionEnabled)
            {
                return;
            }

            // Stays 0 when no command is chosen; PostSystemMenuMessage fills it through the ref
            // parameter.
            int commandID = 0;
            ((RadTabbedFormBehavior)window.FormBehavior).PostSystemMenuMessage(ref commandID);
            // The handle is checked again right before posting, because PostMessage needs a live
            // window.
            if (commandID != 0 && window.IsHandleCreated)
            {
#pragma warning disable S3869
                // PostMessage queues the command rather than running it inline, so the system
                // command runs after this mouse handler has returned.
                NativeMethods.PostMessage(new HandleRef(this, window.Handle), NativeMethods.WM_SYSCOMMAND, new IntPtr(commandID), IntPtr.Zero);
#pragma warning restore S3869
            }
        }

       

        /// <summary>
        /// Gets or sets the height of the title bar.
        /// </summary>
        [Description("Gets or sets the height of the title bar."), Category("Behavior")]
        [Browsable(true)]
        public int CaptionHeight
        {
            get
            {
                // The value lives on the caption element; this property only passes it through.
                return TabbedFormCaption.CaptionHeight;
            }
            set
            {
                TabbedFormCaption.CaptionHeight = value;
                // The caption height changes the whole layout and is compared in
                // ShouldFitTitleBarOnTwoRows, so the measure is invalidated recursively.
                this.InvalidateMeasure(true);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the tab header displays text.
        /// </summary>
        public virtual bool ShowText
        {
            get
            {
                // Only Visible counts as shown. CreateTextElement starts the text Collapsed, so
                // this reads false until the text is made visible.
                return CaptionTextElement.Visibility == ElementVisibility.Visible;
            }
            set
            {
                // False gives Hidden, not Collapsed. ShouldFitTitleBarOnTwoRows tests for
                // Collapsed, so a text hidden this way still takes part in that test.
                CaptionTextElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Hidden;
            }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether to display the form icon in the title bar.
        /// </summary>
        public virtual bool ShowIcon
        {
            get
            {
                // Same pattern as ShowText: the icon starts Collapsed, and setting false gives
                // Hidden.
                return IconPrimitive.Visibility == ElementVisibility.Visible;
            }
            set
            {
                IconPrimitive.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Hidden;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether tab close buttons are shown.
        /// </summary>
        public virtual bool ShowTabCloseButton
        {
            get
            {
                // The tabs element holds the actual value; the pin, new-tab, pinned-position,
                // width, spacing and height properties below pass through the same way.
                return TabbedFormCaption.TabbedFormControlTabsElement.ShowTabCloseButton;
            }
            set
            {
                TabbedFormCaption.TabbedFormControlTabsElement.ShowTabCloseButton = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tab pin buttons are shown.
        /// </summary>
        public bool ShowTabPinButton
        {
            get
            {
                return TabbedFormCaption.TabbedFormControlTabsElement.ShowTabPinButton;
            }
            set
            {
                TabbedFormCaption.TabbedFormControlTabsElement.ShowTabPinButton = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether new tab button is shown.
        /// </summary>
        public virtual bool ShowNewTabButton
        {
            get
            {
                return TabbedFormCaption.TabbedFormControlTabsElement.ShowNewTabButton;
            }
            set
            {
                TabbedFormCaption.TabbedFormControlTabsElement.ShowNewTabButton = value;
            }
        }

        /// <summary>
        /// Gets or sets value determining the position of the pinned items in the TabbedFormControl header
        /// </summary>
        public virtual PinnedItemsPosition PinnedItemsPosition
        {
            get
            {
                return TabbedFormCaption.TabbedFormControlTabsElement.PinnedItemsPosition;
            }
            set
            {
                // Decides on which side of the tab strip pinned items are grouped; the tabs
                // element does the placement.
                TabbedFormCaption.TabbedFormControlTabsElement.PinnedItemsPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the drag mode of the tabbed form control items
        /// </summary>
        public virtual TabItemDragMode ItemDragMode
        {
            get
            {
                // Stored as a RadProperty on this element rather than on the tabs element, so
                // OnItemDrag and ProcessDragDrop read it here.
                return (TabItemDragMode)this.GetValue(ItemDragModeProperty);
            }
            set
            {
                this.SetValue(ItemDragModeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the minimum width of the tab item.
        /// </summary>
        public virtual int MinimumTabWidth
        {
            get
            {
                return this.TabbedFormCaption.TabbedFormControlTabsElement.MinimumTabWidth;
            }
            set
            {
                // Width limits belong to the tabs element; changing them does not invalidate this
                // element's measure the way TabHeight does.
                this.TabbedFormCaption.TabbedFormControlTabsElement.MinimumTabWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the tab item.
        /// </summary>
        public virtual int TabWidth
        {
            get
            {
                return this.TabbedFormCaption.TabbedFormControlTabsElement.TabWidth;
            }
            set
            {
                this.TabbedFormCaption.TabbedFormControlTabsElement.TabWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the tab item.
        /// </summary>
        public virtual int TabHeight
        {
            get
            {
                return this.TabbedFormCaption.TabbedFormControlTabsElement.TabHeight;
            }
            set
            {
                this.TabbedFormCaption.TabbedFormControlTabsElement.TabHeight = value;
                // Tab height feeds the caption's measure and the two-row test, so the whole
                // element is remeasured.
                InvalidateMeasure(true);
            }
        }

         /// <summary>
        /// Gets or sets the space between the tab items.
        /// </summary>
        public virtual int TabSpacing
        {
            get
            {
                return this.TabbedFormCaption.TabbedFormControlTabsElement.TabSpacing;
            }
            set
            {
                // OnTabbedFormControlCreating and UpdateLayoutWhileImmediateDrag read the spacing
                // as a raw property value from the tabs element.
                this.TabbedFormCaption.TabbedFormControlTabsElement.TabSpacing = value;
            }
        }
		
		/// <summary>
		/// Gets the form icon element.
		/// </summary>
		public ImagePrimitive IconPrimitive
		{
			get
			{
				// Created by CreateIconElement in CreateChildElements; null before child elements
				// exist.
				return iconPrimitive;
			}
		}

        public TextPrimitive CaptionTextElement
        {
            get
            {
                return this.captionText;
            }
        }

		/// <summary>
		/// Gets or sets the tabbed form control caption.
		/// </summary>
		public RadTabbedFormControlCaption TabbedFormCaption
		{
			get
			{
				return tabbedFormCaption;
			}
			set
			{
				// The setter only swaps the field. It does not move the new caption into Children,
				// and it does not move the NewItemClicked subscription.
				tabbedFormCaption = value;
			}
		}

		/// <summary>
		/// Gets the tabbed form control content area.
		/// </summary>
		[Browsable(false)]
		public RadTabbedFormControlContentAreaElement ContentArea
		{
			get
			{
				return contentAreaElement;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Win32 title bar has the minimize button
		/// </summary> 
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool MinimizeButton
		{
			get
			{
				// Visibility of the caption's button element stands for the flag: only Visible
				// counts as true.
				return tabbedFormCaption.MinimizeButton.Visibility == ElementVisibility.Visible;
			}
			set
			{
				// False gives Hidden, as with the other caption buttons.
				tabbedFormCaption.MinimizeButton.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Hidden;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Win32 title bar has the maximize button
		/// </summary> 
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool MaximizeButton
		{
			get
			{
				return tabbedFormCaption.MaximizeButton.Visibility == ElementVisibility.Visible;
			}
			set
			{
				tabbedFormCaption.MaximizeButton.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Hidden;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Win32 title bar has the close button
		/// </summary> 
		[Category("Behavior")]
		[DefaultValue(true)]
        public bool CloseButton
        {
            get
            {
                return tabbedFormCaption.CloseButton.Visibility == ElementVisibility.Visible;
            }
            set
            {
                tabbedFormCaption.CloseButton.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Hidden;
            }
        }

        /// <summary>
        /// Gets the left quick access toolbar.
        /// </summary>
        [Browsable(false)]
        public RadQuickAccessToolBar LeftItemsContainer
        {
            get
            {
                return leftItemsContainer;
            }
        }

        /// <summary>
        /// Gets the collection of the left items.
        /// </summary>
        [Description("Gets the collection of the left items."), Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadItemOwnerCollection LeftItems
        {
            get
            {
                // Items of the left toolbar; changes reach OnLeftItemsContainerItemsChanged.
                return leftItemsContainer.Items;
            }
        }

        /// <summary>
        /// Gets the right quick access toolbar.
        /// </summary>
        [Browsable(false)]
        public RadQuickAccessToolBar RightItemsContainer
        {
            get
            {
                return rightItemsConainer;
            }
        }

        /// <summary>
        /// Gets the collection of the right items.
        /// </summary>
        [Description("Gets the collection of the right items."), Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadItemOwnerCollection RightItems
        {
            get
            {
                // Items of the right toolbar; changes reach OnRightItemsContainerItemsChanged.
                return rightItemsConainer.Items;
            }
        }

		/// <summary>
		/// Gets the caption fill primitive.
		/// </summary>
		[Browsable(false)]
		public FillPrimitive CaptionFill
		{
			get
			{
				return captionFill;
			}
		}

		/// <summary>
		/// Gets the caption border primitive.
		/// </summary>
		[Browsable(false)]
		public BorderPrimitive CaptionBorder
		{
			get
			{
				return captionBorder;
			}
		}

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RadTabbedFormControlItem SelectedItem
		{
			get
			{
				return this.selectedItem;
			}
			set
			{
				// Goes straight to SetSelectedItem and bypasses the owner's SelectedTab, unlike
				// SelectItem, which goes through the owner when there is one.
				this.SetSelectedItem(value);
			}
		}

		/// <summary>
		/// Gets the new page item element.
		/// </summary>
        [Browsable(false)]
        public LightVisualButtonElement NewItem
        {
            get
            {
                return this.TabbedFormCaption.TabbedFormControlTabsElement.NewItem;
            }
        }

		/// <summary>
		/// Gets the collection of RadTabbedFormControlItem that represent this tabbed control in the title bar.
		/// </summary>
		[Browsable(false)]
		public Telerik.WinControls.Data.IReadOnlyCollection<RadTabbedFormControlItem> Items
		{
			get
			{
				// Exposed read-only; items are added and removed only through AddItemCore,
				// InsertItemCore and RemoveItemCore.
				return this.items;
			}
		}

        /// <summary>
        /// Gets the collection of pinned items.
        /// </summary>
        [Browsable(false)]
        public Telerik.WinControls.Data.ObservableCollection<RadTabbedFormControlItem> PinnedItems
        {
            get
            {
                // Kept in line with each item's IsPinned by UpdatePinnedItems.
                return this.TabbedFormCaption.TabbedFormControlTabsElement.PinnedItems;
            }
        }

        /// <summary>
        /// Gets or sets the item drag service of the RadTabbedForm instance.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RadTabbedFormDragDropService ItemDragService
		{
			get
			{
				return this.itemDragService;
			}
			set
			{
				// Null is rejected, so drag code can call the service without null checks.
				if (value == null)
				{
					throw new ArgumentNullException("Cannot set null as item drag service.");
				}

				this.itemDragService = value;
			}
		}

        /// <summary>
        ///     Gets or sets the image shape which is used when dragging a form item and
        ///     the RadFlotingIndicator element is showed under the mouse cursor. 
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [VsbBrowsable(true)]
        public RadImageShape ItemDragHint
        {
            get
            {
                // Read through the RadProperty system, so a style can supply the shape.
                return (RadImageShape)this.GetValue(ItemDragHintProperty);
            }
            set
            {
                this.SetValue(ItemDragHintProperty, value);
            }
        }

		/// <summary>
		/// Gets or sets the Tabbed form control instance that owns this RadTabbedFormControlElement    
		/// </summary>
        public RadTabbedFormControl Owner
        {
            get
            {
                return owner;
            }
            internal set
            {
                // Set from inside the assembly. Selection, closing and tab creation all go through
                // this owner when it is present.
                owner = value;
            }
        }

		bool IsWindowsSeven
		{
			get
			{
                // The version test runs once; the cached result picks the glow text colour in
                // PaintOverride.
                if (!this.isWindowsSeven.HasValue)
                {
                    this.isWindowsSeven = Environment.OSVersion.Version.Major >= 6 && Environment.OSVersion.Version.Minor >= 1;
                }

                return this.isWindowsSeven.Value;
			}
		}

        /// <summary>
        /// Overriden. Gets called when the ComponentTreeHandler object is initialized.
        /// </summary>
        protected override void OnLoaded()
        {
            // The base OnLoaded runs before the owner-dependent setup below.
            base.OnLoaded();

            // Without an owner there is no tab page to show and no tabs element events to hook.
            if (owner == null)
            {
                return;
            }

            RadTabbedFormControlTab selectedPage = owner.SelectedTab;
            if (selectedPage != null)
            {
                // A tab selected before load is made visible here, since SetSelectedContent may
                // have only queued that change.
                selectedPage.Visible = true;
            }
            if (this.ElementTree != null && this.ElementTree.Control != null)
            {
                // Without a handle, the queued visibility changes wait for HandleCreated. With
                // one, they are applied at once.
                if (!this.ElementTree.Control.IsHandleCreated)
                {
                    this.ElementTree.Control.HandleCreated += new EventHandler(this.Control_HandleCreated);
                }
                else
                {
                    this.UpdateItemsOnHandleCreated();
                }
            }
            if (this.TabbedFormCaption != null && this.TabbedFormCaption.TabbedFormControlTabsElement != null)
            {
                // The matching unsubscribe is in DisposeManagedResources.
                this.tabbedFormCaption.TabbedFormControlTabsElement.NewItemClicked += new EventHandler(OnNewTabItemClicked);
            }
        }

        private void Control_HandleCreated(object sender, EventArgs e)
        {
            Control sourceControl = (Control)sender;
            // One-shot handler: it detaches itself before replaying, so a recreated handle does
            // not replay again.
            sourceControl.HandleCreated -= new EventHandler(this.Control_HandleCreated);
            this.UpdateItemsOnHandleCreated();
        }

        /// <summary>
        /// Queues a visibility change for a tab while the owner has no handle. Example: a visible
        /// tab is asked to hide, so an entry with false is stored. It is then asked to show, so the
        /// entry becomes true, matches tab.Visible, and is removed; nothing is replayed.
        /// </summary>
        private void SetTabVisibleOnHandleCreated(RadTabbedFormControlTab tab, bool visible)
        {
            if (tab == null)
            {
                return;
            }

            // A null tab is ignored by the check above, so the dictionary never holds a null tab.
            ItemUpdateInfo info = null;
            int itemHash = tab.GetHashCode();
            if (this.itemsToUpdateOnHandleCreated.ContainsKey(itemHash))
            {
                info = this.itemsToUpdateOnHandleCreated[itemHash];
                info.visible = visible;
                if (info.visible == tab.Visible)
                {
                    // Dropping a matching entry keeps the replay from touching a tab whose state
                    // is already right.
                    this.itemsToUpdateOnHandleCreated.Remove(itemHash);
                }
            }
            else
            {
                info = new ItemUpdateInfo(tab, visible);
                this.itemsToUpdateOnHandleCreated.Add(itemHash, info);
            }
        }

        private void UpdateItemsOnHandleCreated()
        {
            // The cast yields null when the tree's control is not a RadTabbedFormControl; then
            // nothing is applied, but the queue is still cleared.
            RadTabbedFormControl tabbedForm = this.ElementTree.Control as RadTabbedFormControl;
            foreach (ItemUpdateInfo info in itemsToUpdateOnHandleCreated.Values)
            {
                // Tabs removed from the owner while queued are skipped, so a detached tab is never
                // made visible.
                if (tabbedForm != null && tabbedForm.Tabs.Contains(info.tab))
                {
                    info.tab.Visible = info.visible;
                }
            }

            // Cleared after the replay, so each queued change is applied at most once.
            itemsToUpdateOnHandleCreated.Clear();
        }

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Only bounds changes matter here; under a Material theme the control's shadow is
            // repainted to follow the new size.
            if (e.Property == RadElement.BoundsProperty)
            {
                if (this.ElementTree != null && this.ElementTree.Control != null)
                {
                    RadControl control = this.ElementTree.Control as RadControl;

                    if (control != null && TelerikHelper.IsMaterialTheme(control.ThemeName))
                    {
                        control.RootElement.PaintControlShadow();
                    }
                }
            }
        }
        protected virtual void OnNewTabItemClicked(object sender, EventArgs e)
        {
            // The new-tab button and the context menu's New item share HandleNewTabRequested.
            HandleNewTabRequested();
        }

		/// <summary>
		/// Creates child elements.
		/// </summary>
		protected override void CreateChildElements()
		{
			// The order of Children.Add sets the children's order. Icon and text are created
			// Collapsed and get a top margin of 6 to sit below the window edge.
			this.iconPrimitive = this.CreateIconElement();
            this.iconPrimitive.Margin = new Padding(2, 6, 2, 0);
			this.Children.Add(iconPrimitive);

			this.captionText = this.CreateTextElement();
            this.captionText.Margin = new Padding(2, 6, 2, 0);
			this.Children.Add(this.captionText);

			this.captionFill = this.CreateFillElement();
			this.Children.Add(this.captionFill);

			this.captionBorder = this.CreateBorderElement();
			// The border is a child of the fill, not of this element, so it is sized inside the
			// fill's arranged rectangle.
			this.CaptionFill.Children.Add(this.captionBorder);

			this.leftItemsContainer = this.CreateButtonGroup();
            this.leftItemsContainer.Margin = new Padding(3, 2, 3, 0);
			this.leftItemsContainer.InnerItem.Padding = new Padding(2, 2, 0, 0);
			// The inner item stays collapsed until UpdateBorderVisibility or the item handlers see
			// items.
			this.leftItemsContainer.InnerItem.Visibility = ElementVisibility.Collapsed;
			// Subscriptions made here are removed in DisposeManagedResources.
			this.leftItemsContainer.Items.ItemsChanged += new ItemChangedDelegate(OnLeftItemsContainerItemsChanged);
			this.leftItemsContainer.Class = "LeftItemsContainer";
			this.Children.Add(this.leftItemsContainer);

			this.rightItemsConainer = this.CreateButtonGroup();
            this.rightItemsConainer.Margin = new Padding(3, 2, 3, 0);
			this.rightItemsConainer.InnerItem.Padding = new Padding(2, 2, 3, 0);
			this.rightItemsConainer.InnerItem.Visibility = ElementVisibility.Collapsed;
			this.rightItemsConainer.Items.ItemsChanged += new ItemChangedDelegate(OnRightItemsContainerItemsChanged);
			// Only the right toolbar's own visibility is watched, because its width is handed to
			// the caption as QuickAccessBackToolBarWidth.
			this.rightItemsConainer.RadPropertyChanged += new RadPropertyChangedEventHandler(OnRightItemsContainerRadPropertyChanged);
			this.rightItemsConainer.Class = "RightItemsContainer";
			this.Children.Add(this.rightItemsConainer);
            this.tabbedFormCaption = this.CreateTabbedFormCaption();
            this.Children.Add(tabbedFormCaption);

            contentAreaElement = this.CreateContentAreaElement();
            // The content area gets this element as its Owner.
            contentAreaElement.Owner = this;
            this.Children.Add(contentAreaElement);
		}

		/// <summary>
		/// Calls the InitializeFields method instead of the constructor of the RadTabbedFormControlElement object. 
		/// </summary>
		protected override void InitializeFields()
		{
			base.InitializeFields();
			
			// Items list and drag service are created here, ahead of any tab being added.
			this.items = new RadTabbedFormControlReadonlyCollection<RadTabbedFormControlItem>();
			this.itemDragService = new RadTabbedFormDragDropService(this);

			// AllowDrop lets ProcessDragOver and ProcessDragDrop receive tab drops. DrawText false
			// stops this element painting its own Text, which is shown through captionText
			// instead.
			this.AllowDrop = true;
			this.DrawText = false;
		}

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // The disposed check avoids disposing the service twice when something else has
            // already done so.
            if (this.itemDragService != null && !this.itemDragService.IsDisposed)
            {
                this.itemDragService.Dispose();
            }

            if (this.containerControl != null)
            {
                // Handlers attached in UpdateReferences are detached from the control they were
                // attached to.
                this.containerControl.ClientSizeChanged -= new EventHandler(this.Control_SizeChanged);
                this.containerControl.VisibleChanged -= new EventHandler(this.Control_VisibleChanged);
            }

            if (this.oldContextMenu != null)
            {
                // The menu is emptied before disposal, as in CreateDefaultContextMenu.
                this.oldContextMenu.Items.Clear();
                this.oldContextMenu.Dispose();
            }

            if (this.LeftItemsContainer != null)
            {
                this.LeftItemsContainer.Items.ItemsChanged -= new ItemChangedDelegate(OnLeftItemsContainerItemsChanged);
            }

            if (this.RightItemsContainer != null)
            {
                this.RightItemsContainer.Items.ItemsChanged -= new ItemChangedDelegate(OnRightItemsContainerItemsChanged);
                this.RightItemsContainer.RadPropertyChanged -= new RadPropertyChangedEventHandler(OnRightItemsContainerRadPropertyChanged);
            }
            if (this.TabbedFormCaption != null && this.TabbedFormCaption.TabbedFormControlTabsElement != null)
            {
                // Pairs with the subscription in OnLoaded.
                this.tabbedFormCaption.TabbedFormControlTabsElement.NewItemClicked -= new EventHandler(OnNewTabItemClicked);
            }
        }

        /// <summary>
        /// Creates the form icon element.
        /// </summary>
        /// <returns></returns>
        protected virtual ImagePrimitive CreateIconElement()
        {
            ImagePrimitive result = new ImagePrimitive();
            // ShouldHandleMouseInput is required for the icon to get the MouseUp that opens the
            // system menu. ZIndex 1 keeps it above the fill, which uses -1.
            result.ShouldHandleMouseInput = true;
            result.ImageScaling = Telerik.WinControls.Enumerations.ImageScaling.SizeToFit;
            result.Alignment = ContentAlignment.MiddleCenter;
            result.MouseUp += new MouseEventHandler(iconPrimitive_MouseUp);
            result.Visibility = ElementVisibility.Collapsed;
            result.ZIndex = 1;
            return result;
        }

        /// <summary>
        /// Creates the title text element.
        /// </summary>
        /// <returns></returns>
        protected virtual TextPrimitive CreateTextElement()
        {
            TextPrimitive result = new TextPrimitive();
            result.Visibility = ElementVisibility.Collapsed;
            result.Class = "TabbedControlTitle";
            result.TextAlignment = ContentAlignment.MiddleCenter;
            // Flags the text with the caption-text property of the ribbon caption layout.
            result.SetValue(RibbonBarCaptionLayoutPanel.CaptionTextProperty, true);
            // The displayed text follows this element's Text one way; setting the primitive's text
            // does not write back.
            result.BindProperty(TextPrimitive.TextProperty, this, RadItem.TextProperty, PropertyBindingOptions.OneWay);
            return result;
        }

        /// <summary>
        /// Creates the caption fill.
        /// </summary>
        /// <returns></returns>
        protected virtual FillPrimitive CreateFillElement()
        {
            // ZIndex -1 paints the fill behind its siblings, so it serves as the bar background.
            return new TabbedFormCaptionFillPrimitive() { ZIndex = -1, Class = "TabbedControlCaptionFill" };
        }
        /// <summary>
        /// Creates the caption border.
        /// </summary>
        /// <returns></returns>
        protected virtual BorderPrimitive CreateBorderElement()
        {
            // The border fills whatever space the fill gives it.
            return new BorderPrimitive() { AutoSizeMode = RadAutoSizeMode.FitToAvailableSize, Class = "TabbedControlCaptionBorder" };
        }


        protected virtual RadQuickAccessToolBar CreateButtonGroup()
        {
            // Both toolbars are built here; ZIndex 1 keeps them above the fill.
            return new RadQuickAccessToolBar()
            {
                ZIndex = 1,
                Alignment = ContentAlignment.MiddleCenter
            };
        }

        protected virtual RadTabbedFormControlCaption CreateTabbedFormCaption()
        {
            RadTabbedFormControlCaption result = new RadTabbedFormControlCaption();
            result.Alignment = ContentAlignment.MiddleCenter;
            // The caption mirrors this element's Text one way, like captionText.
            result.BindProperty(RadItem.TextProperty, this, RadItem.TextProperty, PropertyBindingOptions.OneWay);

            return result;
        }
        protected virtual RadTabbedFormControlContentAreaElement CreateContentAreaElement()
        {
            return new RadTabbedFormControlContentAreaElement();
        }

        protected virtual RadTabbedFormControlItem CreateItem()
        {
            // OnTabAdded uses the type returned here as the base type that a custom item from
            // ItemCreating must match.
            return new RadTabbedFormControlItem();
        }
        
        #region Events

        private void OnRightItemsContainerRadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            // The right toolbar's width is handed to the caption during measure, so a visibility
            // change needs a full remeasure.
            if (e.Property == RadElement.VisibilityProperty)
            {
                this.InvalidateMeasure(true);
            }
        }

        private void OnRightItemsContainerItemsChanged(RadItemCollection changed, RadItem target, ItemsChangeOperation operation)
        {
            // Shared handling first (behaviors and relayout), then the inner item's visibility.
            this.UpdateButtonGroupsOnItemsChanged(changed, target, operation);
            this.UpdateBorderVisibility(changed, this.RightItemsContainer.InnerItem);

            // The caption layout is reset because a new right item changes the space left for
            // tabs.
            if (operation == ItemsChangeOperation.Inserted || operation == ItemsChangeOperation.Set)
            {
				this.TabbedFormCaption.ResetLayout(false);
                // Each inserted or replaced item is watched so that hiding it or changing its text
                // can relayout; the watch is removed on removal.
                target.RadPropertyChanged += new RadPropertyChangedEventHandler(OnRightButtonItemRadPropertyChanged);
            }
            if (operation == ItemsChangeOperation.Removed)
            {
                target.RadPropertyChanged -= new RadPropertyChangedEventHandler(OnRightButtonItemRadPropertyChanged);
            }
        }
        /// <summary>
        /// Shows the toolbar's inner item when the collection has at least one item and collapses
        /// it at zero. It counts every item, visible or not; the per-item handlers refine this by
        /// visibility.
        /// </summary>
        private void UpdateBorderVisibility(RadItemCollection items, InnerItem innerItem)
        {
            RadItemOwnerCollection collection = items as RadItemOwnerCollection;
            // Only owned item collections are handled; any other collection leaves the inner item
            // as it is.
            if (collection == null || collection.Owner == null)
            {
                return;
            }
            innerItem.Visibility = items.Count > 0 ? ElementVisibility.Visible : ElementVisibility.Collapsed;
        }

        #region Methods

        private void OnLeftItemsContainerItemsChanged(RadItemCollection changed, RadItem target, ItemsChangeOperation operation)
        {
            this.UpdateButtonGroupsOnItemsChanged(changed, target, operation);
            this.UpdateBorderVisibility(changed, this.LeftItemsContainer.InnerItem);

            // Same subscribe and unsubscribe pattern as the right toolbar, without the caption
            // layout reset.
            if (operation == ItemsChangeOperation.Inserted || operation == ItemsChangeOperation.Set)
            {
                target.RadPropertyChanged += new RadPropertyChangedEventHandler(OnLeftButtonItemRadPropertyChanged);
            }
            if (operation == ItemsChangeOperation.Removed)
            {
                target.RadPropertyChanged -= new RadPropertyChangedEventHandler(OnLeftButtonItemRadPropertyChanged);
            }
        }

        private void OnLeftButtonItemRadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            if (e.Property == RadElement.VisibilityProperty)
            {
                // The inner item collapses once no item is visible. Example: with three items
                // hidden one by one, it collapses only when the third is hidden.
                if (this.LeftItemsContainer.GetLastVisibleItem() == null)
                {
                    this.LeftItemsContainer.InnerItem.Visibility = ElementVisibility.Collapsed;
                }
                else
                {
                    this.LeftItemsContainer.InnerItem.Visibility = ElementVisibility.Visible;
                }
            }
        }

        private void OnRightButtonItemRadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            // Text counts too, because a longer text widens the toolbar that the caption reserves
            // space for.
            if (e.Property == RadElement.VisibilityProperty || e.Property == RadItem.TextProperty)
            {
				// Remeasure comes before the visibility switch; the switch then triggers its own
				// layout update.
				this.InvalidateMeasure(true);

                if (this.RightItemsContainer.GetLastVisibleItem() == null)
                {
                    this.RightItemsContainer.InnerItem.Visibility = ElementVisibility.Collapsed;
                }
                else
                {
                    this.RightItemsContainer.InnerItem.Visibility = ElementVisibility.Visible;
                }
            }
        }
        /// <summary>
        /// Called when the items of a quick access toolbar raised ItemsChanged event.
        /// </summary>
        /// <param name="changed">The change collection.</param>
        /// <param name="target">The target.</param>
        /// <param name="operation">The operation.</param>
        protected virtual void UpdateButtonGroupsOnItemsChanged(RadItemCollection changed, RadItem target, ItemsChangeOperation operation)
        {
            // Only newly placed items get set up; a removal only triggers the relayout below.
            if (operation == ItemsChangeOperation.Inserted || operation == ItemsChangeOperation.Set)
            {
                if (target is RadButtonElement)
                {
                    // Buttons get the ribbon-style border behavior, which is not added to other
                    // item kinds.
                    target.AddBehavior(new RibbonButtonBorderBehavior());
                }

                // Lets mouse input on toolbar items also reach their parent elements.
                target.NotifyParentOnMouseInput = true;
            }

            // Measure is invalidated and layout updated at once, so the caption is repositioned in
            // the same pass.
            this.UpdateContextTabsAndQAToolbarLayout();
        }

        /// <summary>
        /// Adds the item to this tabbed control pages collection
        /// </summary>
        /// <param name="item">The instance of the item to be added</param>
        protected virtual void AddItemCore(RadTabbedFormControlItem item)
        {
            // Order: list, owner, sync, ItemsChanged, then the visual tree, then the first-item
            // selection. ItemsChanged handlers see the item in the list but not yet in the tab
            // strip.
            this.items.Add(item);
            item.Owner = this;

            this.SyncronizeItem(item);
            RadTabbedFormControlItemsChangedEventArgs args = new RadTabbedFormControlItemsChangedEventArgs(
                item, ItemsChangeOperation.Inserted);
            this.OnItemsChanged(this, args);

            RadTabbedFormControlTabsElement tabsContainerElement = this.TabbedFormCaption.TabbedFormControlTabsElement;
            // If the tabs element is disposed, the item stays in the list and owned but is not
            // added visually or selected.
            if (tabsContainerElement.IsDisposed)
            {
                return;
            }
            if (tabsContainerElement != null)
            {
                tabsContainerElement.Children.Add(item);
            }

            // The first item added becomes selected. SelectItem routes this through the owner when
            // there is one.
            if (this.selectedItem == null)
            {
                this.SelectItem(item);
            }
        }

        /// <summary>
        /// Inserts an item at specified index
        /// </summary>
        /// <param name="index">The index of the insertion</param>
        /// <param name="item">The instance of the RadTabbedFormControlItem</param>
        protected virtual void InsertItemCore(int index, RadTabbedFormControlItem item)
        {
            // Same steps as AddItemCore, with the item placed at index in both the list and the
            // tab strip's children.
            this.items.Insert(index, item);
            item.Owner = this;

            this.SyncronizeItem(item);
            RadTabbedFormControlItemsChangedEventArgs args = new RadTabbedFormControlItemsChangedEventArgs(
                item, ItemsChangeOperation.Inserted);
            this.OnItemsChanged(this, args);

            RadTabbedFormControlTabsElement tabsContainerElement = this.TabbedFormCaption.TabbedFormControlTabsElement;

            if (tabsContainerElement != null)
            {
                tabsContainerElement.Children.Insert(index, item);
            }

            // As in AddItemCore, an insert selects the item only when nothing is selected yet.
            if (this.selectedItem == null)
            {
                this.SelectItem(item);
            }
        }

        /// <summary>
        /// Removes the specified item
        /// </summary>
        /// <param name="item">The RadTabbedFormControlItem which should be removed</param>
        protected virtual void RemoveItemCore(RadTabbedFormControlItem item)
        {
            // The index is taken before removal; the replacement selection uses it below.
            int index = this.items.IndexOf(item);
            this.items.RemoveAt(index);
            // Clearing Owner comes before ItemsChanged, so handlers see a detached item.
            item.Owner = null;

            RadTabbedFormControlItemsChangedEventArgs args = new RadTabbedFormControlItemsChangedEventArgs(
                item, ItemsChangeOperation.Removed);
            this.OnItemsChanged(this, args);

            RadTabbedFormControlTabsElement tabsContainerElement = this.TabbedFormCaption.TabbedFormControlTabsElement;
            if (tabsContainerElement != null)
            {
                // The item is only removed from the tab strip when it is actually a child there.
                if (tabsContainerElement.Children.Contains(item))
                {
                    tabsContainerElement.Children.Remove(item);
                }
            }

            // Removing a tab that is not selected leaves the selection alone.
            if (item != this.selectedItem)
            {
                return;
            }

            item.IsSelected = false;
            // Selection moves to the item that took the removed slot, or to the new last item when
            // the last one was removed. Example: with A, B, C and C selected, removing C gives
            // index 2 ≥ count 2, so index 1 and B is selected. Removing the only item gives index
            // -1 and selects null.
            if (index >= this.items.Count)
            {
                index--;
            }

            RadTabbedFormControlItem itemToSelect = null;

            if (index >= 0 && index < this.items.Count)
            {
                itemToSelect = this.items[index];
            }

            this.SelectItem(itemToSelect);
        }

        /// <summary>
        /// Sets the index of an item. Note that the index at which an item should be inserted at 
        /// should be given because of items insertion/deletion. 
        /// </summary>
        /// <param name="currentIndex">The current inex of the item</param>
        /// <param name="newIndex">The index at wich the item should be inserted at</param>
        protected virtual void SetItemIndex(int currentIndex, int newIndex)
        {
            // Without a tabs element, neither the list nor the visuals are reordered.
            RadTabbedFormControlTabsElement tabsContainerElement = this.TabbedFormCaption.TabbedFormControlTabsElement;
            if (tabsContainerElement == null)
            {
                return;
            }

            // The tab strip may hold other children ahead of the items, so the first item's child
            // index is the offset between list and child positions. Example: first item at child
            // 1; moving list 0 to 2 moves child 1 to child 3.
            int movingIndex = tabsContainerElement.Children.IndexOf(this.items[0]);
            RadTabbedFormControlItem currentItem = this.items[currentIndex];

            // Remove then insert: newIndex refers to the list after the removal, as the summary
            // says.
            this.items.RemoveAt(currentIndex);
            this.items.Insert(newIndex, currentItem);

            tabsContainerElement.Children.Move(currentIndex + movingIndex, newIndex + movingIndex);
            // Only the tab strip is remeasured; the moved children need a new layout.
            tabsContainerElement.InvalidateMeasure();

            // Set is raised twice: once for the item now at currentIndex and once for the moved
            // item at newIndex.
            RadTabbedFormControlItemsChangedEventArgs args = new RadTabbedFormControlItemsChangedEventArgs(
                this.items[currentIndex], ItemsChangeOperation.Set);
            this.OnItemsChanged(this, args);
            args = new RadTabbedFormControlItemsChangedEventArgs(
                this.items[newIndex], ItemsChangeOperation.Set);
            this.OnItemsChanged(this, args);
        }

        public RadTabbedFormControlItem GetItemAt(int index)
        {
            // No range check here; an index outside the list fails inside the collection.
            return this.items[index];
        }

        public RadTabbedFormControlItem ItemFromPoint(Point client)
        {
            // The point is in control coordinates, compared against each item's
            // ControlBoundingRectangle. The first visible item that contains it is returned, and
            // null when none does.
            foreach (RadTabbedFormControlItem item in this.items)
            {
                if (item.Visibility != ElementVisibility.Visible)
                {
                    continue;
                }

                if (item.ControlBoundingRectangle.Contains(client))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// The content is switched only after ItemSelecting lets the selection through, so a
        /// cancelled selection keeps the old tab page visible. ItemSelected reports the previous
        /// and new item.
        /// </summary>
        protected internal virtual void SetSelectedItem(RadTabbedFormControlItem item)
        {
            // Selecting the current item again raises no events.
            if (this.selectedItem == item)
            {
                return;
            }

            RadTabbedFormControlItemSelectingEventArgs args = new RadTabbedFormControlItemSelectingEventArgs(this.selectedItem, item);
            // Handlers can cancel; a cancelled change keeps the old item selected and its page
            // shown.
            this.OnItemSelecting(this, args);

            if (args.Cancel)
            {
                return;
            }

            // SetSelectedContent reads selectedItem as the old item to hide its page, so it has to
            // run before the field is reassigned.
            this.SetSelectedContent(item);

            if (this.selectedItem != null)
            {
                // The old item is cleared before the new one is flagged, so at most one item is
                // flagged as selected at a time.
                this.selectedItem.IsSelected = false;
            }

            RadTabbedFormControlItem prevItem = this.selectedItem;
            this.selectedItem = item;

            if (this.selectedItem != null)
            {
                this.selectedItem.IsSelected = true;
            }

            // The event reports both the previous and the new item, and either may be null.
            RadTabbedFormControlItemSelectedEventArgs selectedArgs = new RadTabbedFormControlItemSelectedEventArgs(prevItem, this.selectedItem);

            OnItemSelected(this, selectedArgs);
        }

        protected internal virtual void CloseItem(RadTabbedFormControlItem item)
        {
            if (this.owner != null)
            {
				// Closing goes through the owner's Tabs, not the item list; without an owner
				// nothing happens.
				this.owner.Tabs.Remove(item.Tab);
            }
        }
		
        protected internal virtual void UpdatePinnedItems(RadTabbedFormControlItem item)
        {
            // Brings PinnedItems in line with the item's IsPinned without adding duplicates; if
            // the membership already matches, nothing changes.
            if (item.IsPinned && !this.PinnedItems.Contains(item))
            {
                this.PinnedItems.Add(item);
            }
            else if (!item.IsPinned && this.PinnedItems.Contains(item))
            {
                this.PinnedItems.Remove(item);
            }
        }

        /// <summary>
        /// Swaps the visible tab page: the old selection's tab is hidden and the new one's is
        /// shown. When the owner has no handle, both changes are queued instead.
        /// </summary>
        protected virtual void SetSelectedContent(RadTabbedFormControlItem item)
        {
            if (this.owner != null)
            {
                if (this.selectedItem != null && this.selectedItem.Tab != null)
                {
                    if (this.owner.IsHandleCreated)
                    {
                        this.selectedItem.Tab.Visible = false;
                    }
                    else
                    {
                        this.SetTabVisibleOnHandleCreated(this.selectedItem.Tab, false);
                    }
                }

                if (item != null && item.Tab != null)
                {
                    // Bounds are set before the page is shown, so it appears at the content
                    // rectangle and not at stale bounds.
                    this.UpdateTabBounds(item.Tab);
                    if (this.owner.IsHandleCreated)
                    {
                        item.Tab.Visible = true;
                    }
                    else
                    {
                        this.SetTabVisibleOnHandleCreated(item.Tab, true);
                    }
                }
            }
        }

        protected virtual void SyncronizeItem(RadTabbedFormControlItem item)
        {
            // Adding or inserting an item only needs a remeasure here.
            this.InvalidateMeasure();
        }
		
        internal virtual void SelectItem(RadTabbedFormControlItem item)
        {
            // With an owner, the choice is made through the owner's SelectedTab; without one, the
            // element selects directly through SetSelectedItem.
            if (this.owner != null)
            {
                if (item != null)
                {
                    // A null item clears the owner's selection.
                    this.owner.SelectedTab = item.Tab;
                }
                else
                {
                    this.owner.SelectedTab = null;
                }
            }
            else
            {
                SetSelectedItem(item);
            }
        }
		
        public bool SelectNextItem()
        {
            if (this.selectedItem == null)
            {
                return false;
            }

            // No wraparound: at the last selectable item this returns false.
            return this.SelectNextItemCore(this.selectedItem, true, false);
        }

        public bool SelectPreviousItem()
        {
            if (this.selectedItem == null)
            {
                return false;
            }

            // No wraparound backwards either, so the first selectable item returns false.
            return this.SelectNextItemCore(this.selectedItem, false, false);
        }
		
        protected virtual bool SelectNextItemCore(RadTabbedFormControlItem current, bool forward, bool wrap)
        {
            // The returned index may be out of range or the current index; only an in-range index
            // selects, and the current one is simply selected again.
            int index = this.GetNextItemIndex(current, forward, wrap);
            int count = this.items.Count;

            if (index >= 0 && index < count)
            {
                this.SelectItem(this.items[index]);
                return true;
            }

            return false;
        }

        protected virtual int GetNextItemIndex(RadTabbedFormControlItem current, bool forward, bool wrap)
        {
            // Search for the next selectable item; it returns -1 with fewer than two items, an
            // index past either end when the search runs out without wrap, or currentIndex when
            // wrap comes back around.
            int count = this.items.Count;

            if (count <= 1)
            {
                return -1;
            }

            int currentIndex = this.items.IndexOf(current);
            int index = currentIndex;

            if (forward)
            {
                // Example forward without wrap: items 0 to 3, current 1, item 2 disabled. Index 2
                // is skipped and 3 is returned. From 3 the next step gives 4 ≥ count, the loop
                // breaks and 4 is returned, which SelectNextItemCore rejects.
                do
                {
                    index++;

                    if (index >= count)
                    {
                        if (wrap)
                        {
                            // With wrap, the search continues at the start; reaching currentIndex
                            // again stops it, so an all-unselectable list returns the current
                            // index.
                            index = 0;
                        }
                    }

                    if (index < 0 || index >= count || index == currentIndex)
                    {
                        break;
                    }
                }
                while (!this.CanSelectItem(this.items[index]));
            }
            else
            {
                // Mirror of the forward search. It stops below 0 without wrap, at currentIndex
                // after wrapping, or at the first selectable item.
                do
                {
                    index--;

                    if (index < 0)
                    {
                        if (wrap)
                        {
                            index = count - 1;
                        }
                    }
                }
                while (index >= 0 && index < count && index != currentIndex && !this.CanSelectItem(this.items[index]));
            }

            return index;
        }

        protected virtual bool CanSelectItem(RadTabbedFormControlItem item)
        {
            // An item needs to be both visible and enabled; hidden or disabled items are skipped
            // when stepping.
            return item.Visibility == ElementVisibility.Visible && item.Enabled;
        }

        protected internal virtual void OnItemMouseDown(RadTabbedFormControlItem sender, MouseEventArgs e)
        {
            // Only a single left click on an item that is not selected changes selection; double
            // clicks and other buttons do not.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && !sender.IsSelected)
            {
                this.SelectItem(sender);
            }
        }

        protected internal virtual void OnItemMouseUp(RadTabbedFormControlItem sender, MouseEventArgs e)
        {
            // Middle release closes the tab; a single right release opens the context menu.
            if (e.Button == MouseButtons.Middle)
            {
                this.CloseItem(sender);
            }
            else if (e.Button == MouseButtons.Right && e.Clicks == 1)
            {
                this.ShowContextMenu(sender);
            }
        }
		
        protected internal virtual void OnItemDrag(RadTabbedFormControlItem sender, MouseEventArgs e)
        {
            // Dragging is off in the designer and when ItemDragMode is None.
            if (this.IsDesignMode)
            {
                return;
            }

            if (this.ItemDragMode != TabItemDragMode.None)
            {
                this.StartItemDrag(sender);
            }
        }
		
        protected internal virtual void OnItemClick(RadTabbedFormControlItem sender, EventArgs e)
        {
            if (this.ItemClicked != null)
            {
                this.ItemClicked(sender, e);
            }
        }

        protected virtual RadTabbedFormControlItem OnItemCreating(RadTabbedFormControlItemCreatingEventArgs args)
        {
            if (this.ItemCreating != null)
            {
                this.ItemCreating(this, args);
            }

            // If no handler sets Item, the value from the arguments is returned as is; OnTabAdded
            // treats null as "use the default item".
            return args.Item;
        }

        protected virtual void OnContextMenuOpening(RadTabbedFormControlItemConextMenuOpeningEventArgs args)
        {
            if (this.ContextMenuOpening != null)
            {
                // Handlers may change or replace the menu, or cancel it, through the arguments.
                this.ContextMenuOpening(this, args);
            }
        }

        public virtual void OnItemSelected(object sender, RadTabbedFormControlItemSelectedEventArgs args)
        {
            if (this.ItemSelected != null)
            {
                // Public so other code can raise the selection events through the element.
                this.ItemSelected(sender, args);
            }
        }

        public virtual void OnItemSelecting(object sender, RadTabbedFormControlItemSelectingEventArgs args)
        {
            if (this.ItemSelecting != null)
            {
                this.ItemSelecting(sender, args);
            }
        }
        
        protected virtual void OnItemDropped(object sender, RadTabbedFormControlItemDroppedEventArgs args)
        {
            if (this.ItemDropped != null)
            {
                this.ItemDropped(sender, args);
            }
        }

        protected virtual void OnItemDropping(object sender, RadTabbedFormControlItemDroppingEventArgs args)
        {
            if (this.ItemDropping != null)
            {
                this.ItemDropping(sender, args);
            }
        }

        protected virtual void OnItemsChanged(object sender, RadTabbedFormControlItemsChangedEventArgs args)
        {
            if (this.ItemsChanged != null)
            {
                this.ItemsChanged(sender, args);
            }
        }
        

        protected virtual void ShowContextMenu(RadTabbedFormControlItem tabItem)
        {
            // A fresh menu is built each time; the previous one is disposed inside
            // CreateDefaultContextMenu.
            RadDropDownMenu dropDownMenu = this.CreateDefaultContextMenu();

            string contextMenuThemeName = this.ElementTree.ThemeName;
            if (string.IsNullOrEmpty(contextMenuThemeName))
            {
                // Falls back to the default theme name when the tree has none.
                contextMenuThemeName = "ControlDefault";
            }
            dropDownMenu.ThemeName = contextMenuThemeName;
            foreach (RadItem item in dropDownMenu.Items)
            {
                // Each menu item carries the tab item in Tag; the click handlers read it back
                // through GetTabItem.
                item.Tag = tabItem;
                // Entries are matched by their localized text. Pin becomes Unpin for a pinned tab,
                // Close Others is disabled when there is one tab, and Close Right is disabled for
                // the last tab.
                if ((item.Text == LocalizationProvider<RadTabbedFormControlLocalizationProvider>.CurrentProvider.GetLocalizedString("PinTabMenuTtem")) && (tabItem.IsPinned == true))
                {
                    item.Text = LocalizationProvider<RadTabbedFormControlLocalizationProvider>.CurrentProvider.GetLocalizedString("UnpinTabMenuTtem");
                }
                else if ((item.Text == LocalizationProvider<RadTabbedFormControlLocalizationProvider>.CurrentProvider.GetLocalizedString("CloseOtherTabsMenuTtem")) && (this.Items.Count == 1))
                {
                    item.Enabled = false;
                }
                else if ((item.Text == LocalizationProvider<RadTabbedFormControlLocalizationProvider>.CurrentProvider.GetLocalizedString("CloseRightTabsMenuTtem")) && (this.Items.IndexOf(tabItem) == (Items.Count - 1)))
                {
                    item.Enabled = false;
                }
            }

            RadTabbedFormControlItemConextMenuOpeningEventArgs args = new RadTabbedFormControlItemConextMenuOpeningEventArgs(tabItem, dropDownMenu);
            this.OnContextMenuOpening(args);

            // A handler may swap in its own menu. A cancel, a null menu or an empty menu shows
            // nothing.
            dropDownMenu = args.ContextMenu;

            if (args.Cancel || dropDownMenu == null || dropDownMenu.Items.Count == 0)
                return;

            // The menu opens at the cursor, converted to the hosting control's client coordinates.
            Point location = this.ElementTree.Control.PointToClient(Control.MousePosition);
            dropDownMenu.Show(this.ElementTree.Control, location);
        }

        protected virtual RadDropDownMenu CreateDefaultContextMenu()
        {
            // Only one default menu is kept alive; the previous one is emptied and disposed first.
            if (this.oldContextMenu != null)
            {
                this.oldContextMenu.Items.Clear();
                this.oldContextMenu.Dispose();
            }

            RadDropDownMenu result = new Telerik.WinControls.UI.RadDropDownMenu();

            // Order: New, separator, Pin, separator, Close, Close Others, Close Right.
            // ShowContextMenu finds entries by the same localized strings.
            RadMenuItem newTabMenuItem = new RadMenuItem(LocalizationProvider<RadTabbedFormControlLocalizationProvider>.CurrentProvider.GetLocalizedString("NewTabMenuTtem"));
            newTabMenuItem.Click += new EventHandler(OnNewMenuItemClick);
            result.Items.Add(newTabMenuItem);

            RadMenuSeparatorItem menuSep = new RadMenuSeparatorItem();
            result.Items.Add(menuSep);

            RadMenuItem pinTabMenuItem = new RadMenuItem(LocalizationProvider<RadTabbedFormControlLocalizationProvider>.CurrentProvider.GetLocalizedString("PinTabMenuTtem"));
            pinTabMenuItem.Click += new EventHandler(OnPinMenuItemClick);
            result.Items.Add(pinTabMenuItem);

            menuSep = new RadMenuSeparatorItem();
            result.Items.Add(menuSep);

            RadMenuItem closeCurrentTabMenuItem = new RadMenuItem(LocalizationProvider<RadTabbedFormControlLocalizationProvider>.CurrentProvider.GetLocalizedString("CloseTabMenuTtem"));
            closeCurrentTabMenuItem.Click += new EventHandler(OnCloseMenuItemClick);
            result.Items.Add(closeCurrentTabMenuItem);

            RadMenuItem closeOtherTabsMenuItem = new RadMenuItem(LocalizationProvider<RadTabbedFormControlLocalizationProvider>.CurrentProvider.GetLocalizedString("CloseOtherTabsMenuTtem"));
            closeOtherTabsMenuItem.Click += new EventHandler(OnOtherMenuItemClick);
            result.Items.Add(closeOtherTabsMenuItem);

            RadMenuItem closeRightTabsMenuItem = new RadMenuItem(LocalizationProvider<RadTabbedFormControlLocalizationProvider>.CurrentProvider.GetLocalizedString("CloseRightTabsMenuTtem"));
            closeRightTabsMenuItem.Click += new EventHandler(OnRightTabsMenuItemClick);
            result.Items.Add(closeRightTabsMenuItem);

            // Kept so the next call or dispose can release it.
            this.oldContextMenu = result;

            return result;
        }

        protected virtual void OnNewMenuItemClick(object sender, EventArgs e)
        {
            RadTabbedFormControlItem item = GetTabItem(sender);
            if (item != null)
            {
                // Opens a new tab no matter which tab the menu was opened on; the item check only
                // makes sure the sender carried one.
                this.HandleNewTabRequested();
            }
        }

        protected virtual void OnPinMenuItemClick(object sender, EventArgs e)
        {
            RadTabbedFormControlItem item = GetTabItem(sender);
            if (item != null)
            {
                // Flips the pin state of the tab the menu was opened on.
                item.IsPinned = !item.IsPinned;
                
            }
        }

        protected virtual void OnCloseMenuItemClick(object sender, EventArgs e)
        {
            RadTabbedFormControlItem item = GetTabItem(sender);
            if (item != null)
            {
                this.CloseItem(item);
            }
        }

        protected virtual void OnOtherMenuItemClick(object sender, EventArgs e)
        {
            RadTabbedFormControlItem currentItem = GetTabItem(sender);
            // The items are copied first, because each CloseItem changes Items during the loop.
            RadTabbedFormControlItem[] itemsCollection = new RadTabbedFormControlItem[this.Items.Count];
            this.Items.CopyTo(itemsCollection, 0);
            if (currentItem != null)
            {
                foreach (RadItem item in itemsCollection)
                {
                    RadTabbedFormControlItem tabItem = item as RadTabbedFormControlItem;
                    if (tabItem != null)
                    {
                        // Every tab except the one the menu was opened on is closed.
                        if (tabItem != currentItem)
                        {
                            this.CloseItem(tabItem);
                        }
                    }
                }
            }
        }

        protected virtual void OnRightTabsMenuItemClick(object sender, EventArgs e)
        {
            RadTabbedFormControlItem currentItem = GetTabItem(sender);
            RadTabbedFormControlItem[] itemsCollection = new RadTabbedFormControlItem[this.Items.Count];
            this.Items.CopyTo(itemsCollection, 0);
            if (currentItem != null)
            {
                // Walks from the last tab down, closing tabs until it reaches the clicked one.
                // Example: A, B, C, D with the menu on B closes D, then C, and stops at B. Index 0
                // is never visited.
                for (int i = itemsCollection.Length - 1; i > 0; i--)
                {
                    RadTabbedFormControlItem item = this.Items[i];
                    if (item == currentItem)
                    {
                        break;
                    }
                    this.CloseItem(item);
                }
            }
        }
        private RadTabbedFormControlItem GetTabItem(object sender)
        {
            RadMenuItem menuItem = sender as RadMenuItem;
            if (sender == null)
            {
                return null;
            }
            // Returns null when the Tag is not a tab item.
            return menuItem.Tag as RadTabbedFormControlItem;
        }

        #endregion

        #endregion

        #region Items and Settings
        
        internal void OnTabRemoved(RadTabbedFormControlEventArgs e)
        {
            RadTabbedFormControlItem item = e.Tab.Item;

            // The item leaves the list and the tab strip first, and is detached from its tab
            // afterwards.
            this.RemoveItemCore(item);
            item.Detach();

            // The tabs element refreshes which tab items are shown, given the current selection.
            TabbedFormCaption.TabbedFormControlTabsElement.UpdateVisibleTabItems(this, SelectedItem);
        }
        internal void OnTabAdded(RadTabbedFormControlEventArgs e)
        {
            // The default item is created first; its type is the base that a custom item must
            // match.
            RadTabbedFormControlItem item = this.CreateItem();
            RadTabbedFormControlItem creationArgsItem = this.OnItemCreating(new RadTabbedFormControlItemCreatingEventArgs(e.Tab));

            if (creationArgsItem != null)
            {
                // A custom item has to be the default item's type or derived from it. Example: if
                // CreateItem returns a subclass, a handler returning a plain
                // RadTabbedFormControlItem throws ArgumentException.
                if (!item.GetType().IsAssignableFrom(creationArgsItem.GetType()))
                {
                    throw new ArgumentException(string.Format("The type of the custom item must inherit from {0}", item.GetType()), "Item");
                }
                item = creationArgsItem;
            }

            // Attached before AddItemCore, so the item already has its tab when AddItemCore may
            // select it through the owner.
            item.Attach(e.Tab);


            this.AddItemCore(item);

            // The new item is passed as the one the tabs element should keep in view.
            TabbedFormCaption.TabbedFormControlTabsElement.UpdateVisibleTabItems(this, item);
        }
        
        protected virtual void HandleNewTabRequested()
        {
            // The owner's handler can cancel or replace NewTab. Owner is used without a null
            // check, so this needs an owner.
            RadTabbedFormControlTab tab = GetEmptyTab();
            RadTabbedFormControlNewTabRequestedEventArgs args = new RadTabbedFormControlNewTabRequestedEventArgs(tab);
            this.Owner.OnNewTabRequested(args);

            if (!args.Cancel)
            {
                Owner.Tabs.Add(args.NewTab);

                // The tab is selected only if adding it gave it an owner.
                if (args.NewTab.Owner != null)
                {
                    this.Owner.SelectedTab = args.NewTab;
                }
            }
        }

		protected virtual RadTabbedFormControlTab GetEmptyTab()
		{
			// Override to give new tabs preset content.
			return new RadTabbedFormControlTab();
		}
		
        internal protected virtual void OnTabIndexChanged(RadTabbedFormControlIndexChangedEventArgs e)
        {
            // The owner's index change is mirrored into the item list and the tab strip.
            this.SetItemIndex(e.OldIndex, e.NewIndex);
        }

        internal protected virtual void OnSelectedTabChanged(RadTabbedFormControlEventArgs e)
        {
            RadTabbedFormControlItem item = null;
            // A null tab clears the selection.
            if (e.Tab != null)
            {
                item = e.Tab.Item;
            }

            this.SetSelectedItem(item);
        }

        #endregion

        #region Element Tree, Layout and Rendering

        protected override bool ShouldMeasureChild(RadElement child)
        {
            // The six main children are left out of the base measure and arrange and are placed by
            // the overrides below; other children, such as the caption fill, still go through the
            // base.
            return this.ShouldLayoutChild(child);
        }

        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            SizeF result = base.MeasureOverride(availableSize);

            // The form is looked up once the element is in a valid state and kept afterwards.
            if (this.parentForm == null && this.IsInValidState(false))
            {
                parentForm = this.ElementTree.Control.FindForm();
            }

            // A minimized window measures to nothing, so no layout work is done while it is
            // minimized.
            if (this.parentForm != null && this.parentForm.WindowState == FormWindowState.Minimized)
            {
                return SizeF.Empty;
            }

            SizeF contentSize = SizeF.Empty;
            // The result is the client rectangle size, not the base measure result.
            RectangleF clientRect = this.GetClientRectangle(availableSize);
            result = clientRect.Size;

            this.IconPrimitive.Measure(result);
            contentSize.Width += this.IconPrimitive.DesiredSize.Width;

            this.CaptionTextElement.Measure(result);
            contentSize.Width += this.CaptionTextElement.DesiredSize.Width;


            SizeF sizeForQARatoolbar = this.GetSizeForQAToolbar(result, this.leftItemsContainer);
            // Each toolbar gets the width minus the system buttons, its own margin and the icon.
            // Example: 800 wide, buttons 120, margin 6, icon 16 gives 800 − 126 − 16 = 658.
            this.LeftItemsContainer.Measure(new SizeF(sizeForQARatoolbar.Width - this.IconPrimitive.DesiredSize.Width, sizeForQARatoolbar.Height));

            // An empty left toolbar takes no width.
            if (this.LeftItemsContainer.Items.Count > 0)
            {
                contentSize.Width += this.LeftItemsContainer.DesiredSize.Width;
            }

            // The caption gets the width left after icon, text and left toolbar.
            SizeF sizeLeft = new SizeF(result.Width - contentSize.Width, result.Height);

            sizeForQARatoolbar = this.GetSizeForQAToolbar(result, this.rightItemsConainer);
            this.RightItemsContainer.Measure(new SizeF(sizeForQARatoolbar.Width - this.IconPrimitive.DesiredSize.Width, sizeForQARatoolbar.Height));
            // The flag is cleared before the two-row test so a stale value from an earlier pass
            // does not carry over.
            this.TabbedFormCaption.CanFitTabsOnSecondRow = false;
            // The right toolbar's width is handed to the caption so it can reserve room for it.
            this.TabbedFormCaption.QuickAccessBackToolBarWidth = this.RightItemsContainer.DesiredSize.Width;

            // On two rows the caption gets the full width, because the top row holds icon, text
            // and toolbars.
            if (this.ShouldFitTitleBarOnTwoRows())
            {
                sizeLeft = result;
                this.TabbedFormCaption.CanFitTabsOnSecondRow = true;
            }
            
            this.TabbedFormCaption.Measure(sizeLeft);

            contentSize.Width += this.TabbedFormCaption.DesiredSize.Width;

            SizeF quickAccessBar = this.LeftItemsContainer.DesiredSize;

            // Height is the tallest of the toolbars and the caption.
            contentSize.Height = Math.Max(quickAccessBar.Height, this.RightItemsContainer.DesiredSize.Height);
            contentSize.Height = Math.Max(contentSize.Height, this.TabbedFormCaption.DesiredSize.Height);

            this.captionFill.Measure(result);

            // The element's own border thickness is added around the content.
            var padd = this.GetBorderThickness(true);
            contentSize.Width += padd.Horizontal;
            contentSize.Height += padd.Vertical;

            // The content area gets the height left below the bar.
            SizeF leftSize = new SizeF(result.Width, result.Height - contentSize.Height);

            this.contentAreaElement.Measure(leftSize);

            contentSize.Height += this.contentAreaElement.DesiredSize.Height;

            // The result is clamped to the client size, so it never asks for more than is
            // available.
            contentSize.Width = Math.Min(contentSize.Width, result.Width);
            contentSize.Height = Math.Min(contentSize.Height, result.Height);

            return contentSize;
        }

        protected override bool ShouldArrangeChild(RadElement child)
        {
            return this.ShouldLayoutChild(child);
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            base.ArrangeOverride(finalSize);

            RectangleF availableSize = this.GetClientRectangle(finalSize);
            // Children are laid out left to right from the client origin: icon, text, left
            // toolbar.
            float y = availableSize.Y;

            // Left - Icon
            float x = availableSize.X;

            this.IconPrimitive.Arrange(new RectangleF(x, y, this.iconPrimitive.DesiredSize.Width, this.IconPrimitive.DesiredSize.Height));
            x += this.IconPrimitive.DesiredSize.Width;

            this.CaptionTextElement.Arrange(new RectangleF(x, y, this.CaptionTextElement.DesiredSize.Width, this.CaptionTextElement.DesiredSize.Height));
            x += this.CaptionTextElement.DesiredSize.Width;

            // Left - Items
            if (this.LeftItemsContainer.Items.Count > 0)
            {
                // The height is capped by the toolbar's current bounds height.
                this.LeftItemsContainer.Arrange(new RectangleF(x, y, this.LeftItemsContainer.DesiredSize.Width, Math.Min(this.LeftItemsContainer.DesiredSize.Height, LeftItemsContainer.BoundingRectangle.Height)));
                x += this.LeftItemsContainer.DesiredSize.Width;
            }

            // Right - Buttons
            if (this.RightItemsContainer.Items.Count > 0)
            {
                // The right toolbar sits just left of the system buttons. Example: width 800,
                // buttons 120, toolbar 60 gives x = 620.
                float rightItemX = availableSize.Width - this.TabbedFormCaption.SystemButtons.DesiredSize.Width - this.RightItemsContainer.DesiredSize.Width;
                this.RightItemsContainer.Arrange(new RectangleF(rightItemX, y, this.RightItemsContainer.DesiredSize.Width, Math.Min(this.RightItemsContainer.DesiredSize.Height, RightItemsContainer.BoundingRectangle.Height)));
            }

            // The caption's two-row settings are recomputed as in MeasureOverride, since bounds
            // may have changed.
            this.TabbedFormCaption.CanFitTabsOnSecondRow = false;
            this.TabbedFormCaption.QuickAccessBackToolBarWidth = this.RightItemsContainer.DesiredSize.Width;

            if (this.ShouldFitTitleBarOnTwoRows())
            {
                // On two rows the caption starts at the left edge instead of after the left
                // toolbar.
                x = availableSize.X;
                this.TabbedFormCaption.CanFitTabsOnSecondRow = true;
            }

            // The bar height uses the toolbars' current bounds and the caption's desired height.
            float height = Math.Max(this.LeftItemsContainer.BoundingRectangle.Height, this.RightItemsContainer.BoundingRectangle.Height);
            height = Math.Max(height, this.TabbedFormCaption.DesiredSize.Height);

            this.TabbedFormCaption.Arrange(new RectangleF(x, availableSize.Y, availableSize.Width - x, height));


            // The fill spans the full bar width behind all the items, whatever x the caption
            // starts at.
            this.CaptionFill.Arrange(new RectangleF(availableSize.X, availableSize.Y, availableSize.Width, height));

            RectangleF contentAreaRect = GetContentAreaRectangle();

            this.contentAreaElement.Arrange(contentAreaRect);
            // The selected tab page follows the newly arranged content area.
            if (this.SelectedItem != null)
            {
                this.UpdateTabBounds(this.SelectedItem.Tab);
            }
            return finalSize;
        }

        protected internal virtual bool ShouldFitTitleBarOnTwoRows()
        {
            // With icon and text collapsed and both toolbars empty, the top row is empty and one
            // row is always used.
            if (this.IconPrimitive.Visibility == ElementVisibility.Collapsed
                && this.CaptionTextElement.Visibility == ElementVisibility.Collapsed
                && this.LeftItems.Count == 0
                && this.RightItems.Count == 0)
            {
                return false;
            }

            int quickAccessToolBarsHeight = 0;

            // Each step keeps the lowest bottom edge among the top-row elements, using their
            // current bounds.
            quickAccessToolBarsHeight = this.LeftItemsContainer.BoundingRectangle.Height + this.LeftItemsContainer.BoundingRectangle.Y;

            quickAccessToolBarsHeight = Math.Max(quickAccessToolBarsHeight, this.RightItemsContainer.BoundingRectangle.Height + this.RightItemsContainer.BoundingRectangle.Y);

            quickAccessToolBarsHeight = Math.Max(quickAccessToolBarsHeight, this.IconPrimitive.BoundingRectangle.Height + this.IconPrimitive.BoundingRectangle.Y);

            quickAccessToolBarsHeight = Math.Max(quickAccessToolBarsHeight, this.CaptionTextElement.BoundingRectangle.Height + this.CaptionTextElement.BoundingRectangle.Y);


            // Two rows when that bottom plus a tab row still fits in the caption. Example: bottom
            // 30, TabHeight 32, CaptionHeight 70 gives 62 < 70, so two rows.
            return quickAccessToolBarsHeight + this.TabHeight <  this.CaptionHeight;
        }

        protected virtual bool ShouldLayoutChild(RadElement child)
        {
            // These six children are measured and arranged by hand; everything else is left to the
            // base layout.
            if (child == this.IconPrimitive)
            {
                return false;
            }
            if (child == this.CaptionTextElement)
            {
                return false;
            }
            if (child == this.LeftItemsContainer)
            {
                return false;
            }
            if (child == this.RightItemsContainer)
            {
                return false;
            }
            if (child == this.TabbedFormCaption)
            {
                return false;
            }
            if (child == this.ContentArea)
            {
                return false;
            }

            return true;
        }

        private SizeF GetSizeForQAToolbar(SizeF availableSize, RadQuickAccessToolBar quickAccessToolBar)
        {
            // Width for a toolbar: the available width minus the system buttons and the toolbar's
            // horizontal margin.
            float availiableWidth =
                        availableSize.Width -
                        (this.tabbedFormCaption.SystemButtons.DesiredSize.Width +
                        quickAccessToolBar.Margin.Horizontal);

            SizeF sizeForQAToolBar = new SizeF(availiableWidth, availableSize.Height);

            return sizeForQAToolBar;
        }
		
		private void UpdateContextTabsAndQAToolbarLayout()
        {
			// Measure is invalidated recursively and layout runs at once, not on a later pass.
			this.InvalidateMeasure(true);
			this.UpdateLayout();
        }

        #endregion

        #region Size and Mouse Events and Overrides

        internal protected virtual void OnContentBoundsChanged()
        {
            // Skipped while arranging, because ArrangeOverride updates the selected tab's bounds
            // itself.
            if (this.owner == null || this.ArrangeInProgress)
            {
                return;
            }

            RadTabbedFormControlTab selectedPage = this.owner.SelectedTab;

            if (selectedPage != null)
            {
                UpdateTabBounds(selectedPage);
            }
        }

        protected virtual void UpdateTabBounds(RadTabbedFormControlTab tab)
        {
            // Before the element is loaded, the content area bounds are not final, so the tab
            // keeps its bounds.
            if (this.ElementState != ElementState.Loaded)
            {
                return;
            }

            // Tab bounds are the content area's bounds shrunk by its padding.
            Rectangle bounds = this.OffsetTabContent(this.contentAreaElement.BoundingRectangle);

            // Negative sizes, when the padding is larger than the area, leave the tab as it is.
            if (bounds.Width < 0 || bounds.Height < 0)
            {
                return;
            }

            // Bounds are only assigned when they differ, which avoids needless resize work on the
            // hosted control.
            if (tab.Bounds != bounds)
            {
                tab.Bounds = bounds;
            }
        }

        public virtual Rectangle GetContentAreaRectangle()
        {
            return GetClientRectangleFromContentElement(contentAreaElement);
        }

        public virtual Rectangle GetClientRectangleFromContentElement(RadTabbedFormControlContentAreaElement contentArea)
        {
            // Starts from this element's bounds, moves below the caption and removes the content
            // area's border. Example: bounds 0,0,800,600, caption 40, border 1 on each side, no
            // margin gives 1,41,798,558.
            Rectangle result = this.BoundingRectangle;

            result.Y += this.tabbedFormCaption.ControlBoundingRectangle.Height;

            Padding margin = contentArea.Margin;
            Padding border = LightVisualElement.GetBorderThickness(contentArea, false);

            result.X += border.Left;
            result.Y += border.Top;

            // Margins only reduce the size; they do not move the origin.
            result.Width -= margin.Horizontal + border.Horizontal;
            result.Height -= margin.Vertical + border.Vertical;

            result.Height = result.Height - this.tabbedFormCaption.ControlBoundingRectangle.Height;
            return result;
        }

		protected virtual Rectangle OffsetTabContent(Rectangle contentRect)
		{
            // Example: rectangle 1,41,798,558 with padding 4 on all sides gives 5,45,790,550.
            Padding padding = contentAreaElement.Padding;
            contentRect.X += padding.Left;
            contentRect.Y += padding.Top;

            contentRect.Width -= padding.Horizontal;
            contentRect.Height -= padding.Vertical;
            
			return contentRect;
		}

        #endregion

        public override void DpiScaleChanged(SizeF scaleFactor)
        {
            base.DpiScaleChanged(scaleFactor);
            // A DPI change remeasures and rearranges the whole element, and UpdateLayout applies
            // it at once.
            InvalidateMeasure(true);
            InvalidateArrange(true);
            UpdateLayout();
        }
        
        protected override void PaintOverride(Paint.IGraphics screenRadGraphics, Rectangle clipRectangle, float angle, SizeF scale, bool useRelativeTransformation)
        {
            // Looked up on the first paint when the measure pass has not found the form yet.
            if (this.parentForm == null)
            {
                this.parentForm = this.ElementTree.Control.FindForm();
            }

            base.PaintOverride(screenRadGraphics, clipRectangle, angle, scale, useRelativeTransformation);
            
            RadTabbedFormControl tabbedFormControl = this.ElementTree.Control as RadTabbedFormControl;
            RadFormControlBase form = this.parentForm as RadFormControlBase;

            // Glowing text is drawn only at runtime, with composition on, in a form with the
            // tabbed behavior, and with the caption text visible.
            if (tabbedFormControl != null && 
                tabbedFormControl.CompositionEnabled &&
                !this.IsDesignMode &&
                form != null &&
                form.FormBehavior is RadTabbedFormBehavior && 
                CaptionTextElement.Visibility == ElementVisibility.Visible)
            {
                // Caption and bar fill are turned off so the text is drawn straight onto the
                // window background. They are not turned back on here.
                this.tabbedFormCaption.DrawFill = false;
                this.captionFill.Visibility = ElementVisibility.Hidden;
                // White text when the form is maximized and IsWindowsSeven is false; black
                // otherwise.
                Color textColor = this.parentForm.WindowState == FormWindowState.Maximized && !this.IsWindowsSeven ? Color.White : Color.Black;
                Rectangle textBounds = CaptionTextElement.ControlBoundingRectangle;
                // Single line, centred both ways, cut with an ellipsis when too long.
                TelerikPaintHelper.DrawGlowingText((Graphics)screenRadGraphics.UnderlayGraphics, this.Text, CaptionTextElement.Font, textBounds, textColor, TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
            }
        }

        protected internal virtual void StartItemDrag(RadTabbedFormControlItem item)
        {
            // The dragged tab is remembered, so a tear-off in PerformItemDrop knows which tab to
            // move.
            this.ItemDragService.Start(item);
            this.draggedTab = item.Tab;
        }

        /// <summary>
        /// Empty hook for derived elements.
        /// </summary>
        protected internal virtual void EndItemDrag(RadTabbedFormControlItem item)
        {
        }

        protected internal virtual bool CanPerformImmediateDrag(Point mousePosition)
        {
            // The mouse position comes in screen coordinates and is converted to the owner's
            // client coordinates; the drag is immediate only over the tab strip.
            Point client = this.Owner.PointToClient(mousePosition);

            return this.TabbedFormCaption.TabbedFormControlTabsElement.ControlBoundingRectangle.Contains(client);
        }

        protected internal virtual bool CanPerformImmediateDrop(DragDirection direction, int x, RadTabbedFormControlItem dragItem, RadTabbedFormControlItem hitItem)
        {
            // A drop happens once the dragged tab's leading edge crosses the hit tab's midpoint.
            // Example: hit at X 200, width 100, midpoint 250; dragging right with edge at 260
            // gives true.
            if ((direction == DragDirection.Right && (x > hitItem.ControlBoundingRectangle.X +
                    (hitItem.ControlBoundingRectangle.Width / 2))) ||
                    (direction == DragDirection.Left && (x < hitItem.ControlBoundingRectangle.X +
                    (hitItem.ControlBoundingRectangle.Width / 2))))
            {
                return true;
            }
            return false;
        }

        protected internal virtual void UpdateLayoutWhileImmediateDrag(RadTabbedFormControlItem dragItem, DragDirection direction, int deltaX)
        {
            // The dragged tab is first offset visually; the probe point is its left edge, or its
            // right edge when moving right.
            dragItem.SetDragTabState(direction, deltaX);

            int x = dragItem.ControlBoundingRectangle.X;

            if (direction == DragDirection.Right)
            {
                x = dragItem.ControlBoundingRectangle.X + dragItem.ControlBoundingRectangle.Width;
            }

            RadTabbedFormControlItem hitItem = this.ItemFromPoint(new Point(x, dragItem.ControlBoundingRectangle.Y));

            // Pinned and unpinned tabs never swap; the dragged tab snaps back instead.
            if (hitItem == null || hitItem == dragItem
                || (dragItem.IsPinned && !hitItem.IsPinned)
                || (!dragItem.IsPinned && hitItem.IsPinned))
            {
                dragItem.RestoreDefaulTabState();
                return;
            }

            if (this.CanPerformImmediateDrop(direction, x, dragItem, hitItem))
            {
                // The reorder goes through the owner's Tabs; the visuals follow through
                // OnTabIndexChanged and SetItemIndex.
                this.owner.Tabs.ChangeIndex(dragItem.Tab, this.owner.Tabs.IndexOf(hitItem.Tab));
                dragItem.RestoreDefaulTabState();

                int tabSpacing = (int)(this.TabbedFormCaption.TabbedFormControlTabsElement.GetValue(RadTabbedFormControlTabsElement.TabSpacingProperty));
                // The drag start point moves by the hit tab's width plus spacing, so later deltas
                // are measured from the new slot. Example: start X 300, width 100, spacing 2 gives
                // 198 to the left and 402 to the right.
                Point hintPoint = new Point(
                        this.ItemDragService.StartPoint.X - hitItem.ControlBoundingRectangle.Width - tabSpacing,
                        this.ItemDragService.StartPoint.Y);
                if (direction == DragDirection.Right)
                {
                    hintPoint = new Point(
                        this.ItemDragService.StartPoint.X + hitItem.ControlBoundingRectangle.Width + tabSpacing,
                        this.ItemDragService.StartPoint.Y);
                }
                this.ItemDragService.StartPoint = hintPoint;
            }
        }

        protected override bool ProcessDragOver(Point mousePosition, ISupportDrag dragObject)
        {
            RadTabbedFormControlItem dragItem = dragObject as RadTabbedFormControlItem;
            // The drop is allowed or refused by CanDropOverItem for the item under the pointer.
            RadTabbedFormControlItem hitItem = this.ItemFromPoint(mousePosition);

            return this.CanDropOverItem(dragItem, hitItem, mousePosition);
        }

        protected virtual void OnTabbedFormControlCreating(object sender, TabbedFormControlCreatingEventArgs e)
        {
            // Runs when the torn-off window builds its control: scale, window size and tab
            // settings are copied from this element, then the dragged tab is added.
            e.TabbedFormControl.Scale(DpiScaleFactor);

            RadTabbedForm window = (this.owner as Control).FindForm() as RadTabbedForm;
            if( window != null )
            {
                this.newTabbedForm.Size = window.Size;
            }

            // Raw property values are read so the new control starts with the same tab metrics.
            e.TabbedFormControl.CaptionHeight = (int)(this.TabbedFormCaption.GetValue(RadTabbedFormControlCaption.CaptionHeightProperty));

            e.TabbedFormControl.TabHeight =  (int)(this.TabbedFormCaption.TabbedFormControlTabsElement.GetValue(RadTabbedFormControlTabsElement.TabHeightProperty));

            e.TabbedFormControl.TabSpacing = (int)(this.TabbedFormCaption.TabbedFormControlTabsElement.GetValue(RadTabbedFormControlTabsElement.TabSpacingProperty));

            e.TabbedFormControl.TabWidth = (int)(this.TabbedFormCaption.TabbedFormControlTabsElement.GetValue(RadTabbedFormControlTabsElement.TabWidthProperty));

            e.TabbedFormControl.MinimumTabWidth = (int)(this.TabbedFormCaption.TabbedFormControlTabsElement.GetValue(RadTabbedFormControlTabsElement.MinimumTabWidthProperty));

            e.TabbedFormControl.ShowTabCloseButton = this.ShowTabCloseButton;
            
            e.TabbedFormControl.ShowTabPinButton = this.ShowTabPinButton;
            
            e.TabbedFormControl.PinnedItemsPosition = this.PinnedItemsPosition;

            e.TabbedFormControl.ItemDragMode = this.ItemDragMode;

            e.TabbedFormControl.ShowText = this.ShowText;

            e.TabbedFormControl.ShowIcon = this.ShowIcon;

            // Adding the tab to the new control moves it out of this window.
            e.TabbedFormControl.Tabs.Add(this.draggedTab);
        }

        protected virtual void OnControlAdded(object sender, ControlEventArgs e)
        {
            // Only controls of the tabbed type are handled; other added controls are ignored.
            RadTabbedFormControl newTabbedFormControl = e.Control as RadTabbedFormControl;
            if (newTabbedFormControl == null)
            {
                return;
            }

            RadTabbedForm parentWindow = ((this.owner as Control).FindForm() as RadTabbedForm);
            if (parentWindow != null && this.newTabbedForm != null)
            {
                // The new window takes this window's theming and theme name, and is marked active.
                this.newTabbedForm.AllowTheming = parentWindow.AllowTheming;
                newTabbedFormControl.ThemeName = parentWindow.TabbedFormControl.ThemeName;
                this.newTabbedForm.FormElement.SetValue(TabbedFormElement.IsFormActiveProperty, true);

                // Once this window has no items left, it closes itself.
                if (this.Items.Count == 0)
                {
                    this.CloseForm();
                }
            }
        }

        protected internal virtual bool CanDropOverItem(RadTabbedFormControlItem dragItem, RadTabbedFormControlItem hitItem, Point mousePosition)
		{
            // Outside any tab but inside the title bar nothing is dropped, so this area never
            // starts a tear-off.
            if (hitItem == null && dragItem != null && this.CanDropInTitleBarArea(mousePosition, dragItem.Owner))
            {
                return false;
            }

            // Pinned and unpinned tabs can't be dropped on each other, matching the immediate-drag
            // rule.
            if (hitItem != null && hitItem.IsPinned && !dragItem.IsPinned)
            {
                return false;
            }
            else if (hitItem != null && !hitItem.IsPinned && dragItem.IsPinned)
            {
                return false;
            }

            // A drop that would land the tab where it already is gets refused. Example: drag index
            // 3, hit index 2, pointer right of the hit center: the tab would stay at 3.
            if (hitItem != null && dragItem.Owner == hitItem.Owner && hitItem != dragItem)
            {
                int dragIndex = dragItem.Owner.Items.IndexOf(dragItem);
                int hitIndex = hitItem.Owner.Items.IndexOf(hitItem);
                int hitItemXCoordinateMovePointerIsAtCenter = hitItem.ControlBoundingRectangle.X + (hitItem.ControlBoundingRectangle.Width / 2);

                if ((mousePosition.X > hitItemXCoordinateMovePointerIsAtCenter && (hitIndex + 1) == dragIndex) ||
                    (mousePosition.X < hitItemXCoordinateMovePointerIsAtCenter && (hitIndex - 1) == dragIndex))
                {
                    return false;
                }
            }

			// Dropping a tab on itself is refused; any other case is allowed.
			return hitItem != dragItem;
		}

        protected internal virtual bool CanDropInTitleBarArea(Point client, RadTabbedFormControlElement dropTarget)
        {
            // Strict bounds: inside the tab strip's vertical span, right of its left edge, and
            // left of the system buttons.
            return (client.Y > dropTarget.TabbedFormCaption.TabbedFormControlTabsElement.ControlBoundingRectangle.Y && 
                    client.Y < (dropTarget.TabbedFormCaption.TabbedFormControlTabsElement.ControlBoundingRectangle.Y +
                    dropTarget.TabbedFormCaption.TabbedFormControlTabsElement.ControlBoundingRectangle.Height) &&
                    client.X > dropTarget.TabbedFormCaption.TabbedFormControlTabsElement.ControlBoundingRectangle.X &&
                    client.X < dropTarget.TabbedFormCaption.SystemButtons.ControlBoundingRectangle.X);
        }

        protected override void ProcessDragDrop(Point dropLocation, ISupportDrag dragObject)
        {
            RadTabbedFormControlItem dragItem = dragObject as RadTabbedFormControlItem;

            // In immediate mode, reordering already happened during the drag; a service that has
            // processed the drop is also skipped.
            if (dragItem == null || ItemDragService.IsProcessed || this.ItemDragMode == TabItemDragMode.Immediate)
            {
                return;
            }

            RadTabbedFormControlItem hitItem = ItemFromPoint(dropLocation);

            this.PerformItemDrop(dragItem, hitItem);
        }

        protected internal virtual void PerformItemDrop(RadTabbedFormControlItem dragItem, RadTabbedFormControlItem hitItem)
        {
            // ItemDropping handlers can cancel before anything moves, and then ItemDropped is not
            // raised.
            RadTabbedFormControlItemDroppingEventArgs droppingArgs = new RadTabbedFormControlItemDroppingEventArgs(dragItem, hitItem);
            this.OnItemDropping(this, droppingArgs);

            if (droppingArgs.Cancel)
            {
                return;
            }

            if (hitItem != null)
            {
                // swap tabs
                int dragIndex = this.Owner.Tabs.IndexOf(dragItem.Tab);
                // Indices come from the owner's Tabs, because ChangeIndex works there.
                int hitIndex = this.Owner.Tabs.IndexOf(hitItem.Tab);
                Point pt = this.PointFromScreen(Cursor.Position);
                int hitItemXCoordinateMovePointerIsAtCenter = hitItem.ControlBoundingRectangle.X + (hitItem.ControlBoundingRectangle.Width / 2);

                // The target slot depends on which half of the hit tab the cursor is over.
                // Example: drag 0, hit 3, cursor left of center gives 2.
                if (pt.X < hitItemXCoordinateMovePointerIsAtCenter && dragIndex < hitIndex)
                {
                    hitIndex--;
                }
                else if (pt.X > hitItemXCoordinateMovePointerIsAtCenter && dragIndex > hitIndex)
                {
                    hitIndex++;
                }
                owner.Tabs.ChangeIndex(dragItem.Tab, hitIndex);
            }
            else if (this.Items.Count == 1)
            {
                // With a single tab, dropping outside any tab moves the whole window so the cursor
                // ends up over the tab's center.
                RadTabbedForm window = (this.Owner as Control).FindForm() as RadTabbedForm;
                if (window != null)
                {
                    window.Location = new Point(Cursor.Position.X - dragItem.ControlBoundingRectangle.Left - dragItem.ControlBoundingRectangle.Width / 2, Cursor.Position.Y - dragItem.ControlBoundingRectangle.Top - dragItem.ControlBoundingRectangle.Height / 2);
                }
            }
            else
            {
                // create new window
                newTabbedForm = this.InitializeNewForm();

                // Otherwise the tab is torn off into a new window; the drag service raises the
                // creating event and handlers may cancel.
                TabbedFormCreatingEventArgs args = new TabbedFormCreatingEventArgs(this.newTabbedForm, draggedTab);
                this.ItemDragService.OnTabbedFormCreating(this, args);
                if (!args.Cancel && this.draggedTab != null)
                {
                    RadTabbedFormControlCancelEventArgs cancelArgs = new RadTabbedFormControlCancelEventArgs(draggedTab);
                    // The owner's OnTabRemoving can also veto the tear-off.
                    if (draggedTab.Owner != null)
                    {
                        this.draggedTab.Owner.OnTabRemoving(cancelArgs);
                    }
                    if (!cancelArgs.Cancel)
                    {
                        Point dropPoint = Cursor.Position;

                        // The new window is placed so the cursor sits over its first tab. Example:
                        // cursor 500,300, TabWidth 200, CaptionHeight 40, TabHeight 32 gives
                        // 400,276.
                        dropPoint = new Point(dropPoint.X - (int)this.TabWidth / 2, dropPoint.Y - Math.Max(this.CaptionHeight, this.TabHeight) + this.TabHeight / 2);

                        args.TabbedForm.StartPosition = FormStartPosition.Manual;
                        args.TabbedForm.DesktopLocation = dropPoint;

                        // Handlers are hooked before Visible is set, so they see the new window's
                        // control creation, control added and first show.
                        args.TabbedForm.ControlAdded += new ControlEventHandler(OnControlAdded);

                        args.TabbedForm.TabbedFormControlCreating += new EventHandler<TabbedFormControlCreatingEventArgs>(OnTabbedFormControlCreating);

                        args.TabbedForm.Shown += new EventHandler(OnNewTabbedFormShown);

                        RadTabbedForm form = (owner as Control).FindForm() as RadTabbedForm;
                        if (form != null && args.TabbedForm != null)
                        {
                            args.TabbedForm.ThemeName = form.ThemeName;
                        }
                        args.TabbedForm.Visible = true;
                    }
                }
                else
                {
                    // On cancel the handlers are unhooked and the drag is stopped without
                    // completing.
                    args.TabbedForm.ControlAdded -= new ControlEventHandler(OnControlAdded);
                    args.TabbedForm.TabbedFormControlCreating -= new EventHandler<TabbedFormControlCreatingEventArgs>(OnTabbedFormControlCreating);
                    args.TabbedForm.Shown -= new EventHandler(OnNewTabbedFormShown);
                    this.ItemDragService.Stop(false);
                }
            }

            // Raised for reorder, window move and tear-off alike, including a tear-off cancelled
            // after ItemDropping.
            this.OnItemDropped(this, new RadTabbedFormControlItemDroppedEventArgs(dragItem, hitItem));
        }

        void OnNewTabbedFormShown(object sender, EventArgs e)
        {
            TabbedFormShownEventArgs args = new TabbedFormShownEventArgs(this.newTabbedForm);
            // Forwards the new window's first show to the drag service.
            this.ItemDragService.OnTabbedFormShown(this, args);
        }

        protected virtual RadTabbedForm InitializeNewForm()
        {
            // Override to tear tabs off into a derived form type.
            return new Telerik.WinControls.UI.RadTabbedForm();
        }

        protected internal virtual void BringFormToFront()
        {
            RadTabbedForm window = (this.Owner as Control).FindForm() as RadTabbedForm;
        
            // Brought to front only when another form is active.
            if (window != null && Form.ActiveForm != window)
            {
                window.BringToFront();
            }
        }

        protected internal virtual void CloseForm()
        {
            // Used by OnControlAdded when the last tab has left this window.
            RadTabbedForm window = (this.Owner as Control).FindForm() as RadTabbedForm;
            if (window != null)
            {
                window.Close();
            }
        }

        protected override void UpdateReferences(ComponentThemableElementTree tree, bool updateInheritance, bool recursive)
        {
            base.UpdateReferences(tree, updateInheritance, recursive);

            // The first call only records the control; later calls detach from the previous
            // control before attaching to the current one.
            if (this.containerControl == null)
            {
                this.containerControl = this.ElementTree.Control;
            }
            else
            {
                this.containerControl.ClientSizeChanged -= new System.EventHandler(this.Control_SizeChanged);
                this.containerControl.VisibleChanged -= new System.EventHandler(this.Control_VisibleChanged);
            }

            // Both events lead to VisibleChangedCore, so size or visibility changes relayout the
            // element.
            this.ElementTree.Control.ClientSizeChanged += new System.EventHandler(this.Control_SizeChanged);
            this.ElementTree.Control.VisibleChanged += new System.EventHandler(this.Control_VisibleChanged);
            this.containerControl = this.ElementTree.Control;
        }

		
		#region Private Methods

		internal protected void Control_VisibleChanged(object sender, EventArgs e)
		{
            // Visibility and size changes share one relayout path.
            this.VisibleChangedCore();
		}

		private void Control_SizeChanged(object sender, EventArgs e)
		{
            this.VisibleChangedCore();
		}

        protected internal virtual void VisibleChangedCore()
        {
            // A disposed element is not laid out again.
            if (this.IsDisposed)
            {
                return;
            }
            // Relayout is skipped while the hosting control is disposing or disposed.
            if (ElementTree == null || (ElementTree != null && !ElementTree.Control.Disposing && !ElementTree.Control.IsDisposed))
            {
                this.InvalidateMeasure(true);
                this.InvalidateArrange(true);
                this.UpdateLayout();
            }
        }
		
		#endregion

	    #region ItemUpdateInfo helper class

	    /// <summary>
	    /// Tab and wanted visibility queued until the owner gets a handle.
	    /// </summary>
	    private class ItemUpdateInfo
	    {
	        public RadTabbedFormControlTab tab;
	        public bool visible;

	        public ItemUpdateInfo(RadTabbedFormControlTab tab,bool visible)
	        {
	            this.tab = tab;
	            this.visible = visible;
	        }
        }

	    #endregion
	}
}

/*
 * A grid column whose settings live as registered property values and whose behaviour depends on
 * the template that owns it. Assigning an owner template runs Initialize, which pushes any pending
 * sort order into the template's sort descriptors and picks the accessor that reads cell values.
 * Each property change first passes a cancelable changing hook, which enforces width bounds,
 * unique names and the current-column and hide rules. It then passes a changed hook that clamps
 * the width, tracks dotted field names and forwards a Changed event to the owner template through
 * the synchronization service. Sorting, grouping and best fit all work on collections held by the
 * owner template, so they do nothing or report false while the column is detached.
 */
namespace Telerik.WinControls.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq.Expressions;
    using System.Threading;
    using System.Windows.Forms;
    using Telerik.WinControls.Data;
    using Telerik.WinControls.Interfaces;

    /// <summary>
    /// Abstract base for grid columns. Most public properties are thin wrappers over RadObject
    /// GetValue/SetValue, so every change runs through OnPropertyChanging and OnPropertyChanged
    /// further down.
    /// </summary>
    [DesignTimeVisible(false), TypeConverter(typeof(ExpandableObjectConverter)), ToolboxItem(false)]
    public abstract class GridViewColumn : RadObject, IEditorProvider, INotifyPropertyChangingEx
    {
        /// <summary>
        /// Reads cell values for a row. MapColumnAccessors replaces it after every owner change,
        /// and the Accessor property disposes the instance being replaced.
        /// </summary>
        private Accessor accessor;    
        /// <summary>
        /// Null while the column is detached; many members check it and then fall back to local
        /// state or return early.
        /// </summary>
        private GridViewTemplate ownerTemplate;
        /// <summary>
        /// Set in OnPropertyChanged when FieldName contains a dot; nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool isFieldNamePath;


        /// <summary>
        /// Delegates with an empty name and field name, so the constructor assigns no header text
        /// and HeaderText keeps its registered default of null.
        /// </summary>
        public GridViewColumn() : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Name stays empty, so the header text falls back to the field name.
        /// </summary>
        public GridViewColumn(string fieldName) : this(string.Empty, fieldName)
        {
        }

        #region Fields

        /// <summary>
        /// Created with the column and kept for its whole life; the ConditionalFormattingObjectList
        /// property only ever returns this instance.
        /// </summary>
        private ConditionalFormattingObjectCollection conditionalFormattingObjects = new ConditionalFormattingObjectCollection();
        /// <summary>
        /// Local copy of the sort order. It holds a value requested while the column is detached or
        /// the master is loading, and the SortOrder getter refreshes it from the template's
        /// descriptors.
        /// </summary>
        private RadSortOrder sortOrder = RadSortOrder.None;
        /// <summary>
        /// Mirrors FieldNameProperty so the getter skips the property store; both the FieldName
        /// setter and OnPropertyChanged keep it in step.
        /// </summary>
        private string fieldNameCache = "";

        /// <summary>
        /// Multiplier applied by the Width, MinWidth and MaxWidth getters; at 1 by 1 the stored and
        /// reported pixel values are equal.
        /// </summary>
        private SizeF dpiScale = new SizeF(1, 1);        

        #endregion

        /// <summary>
        /// Header text prefers the name and falls back to the field name. For example, ("colPrice",
        /// "Price") gives the header "colPrice" and ("", "Price") gives "Price".
        /// </summary>
        public GridViewColumn(string name, string fieldName)
        {
            // The accessor exists before any property is set, so the Accessor setter always has a
            // previous instance to compare against and dispose.
            this.accessor = new Accessor(this);
            // Each edit of the formatting list is forwarded to the owner template from here on,
            // through ConditionalFormattingObjects_CollectionChanged.
            this.conditionalFormattingObjects.CollectionChanged += new Telerik.WinControls.Data.NotifyCollectionChangedEventHandler(this.ConditionalFormattingObjects_CollectionChanged);
            // Name is set before FieldName. No owner exists yet, so OnPropertyChanging returns at
            // once and DispatchEvent sends nothing during construction.
            this.Name = name;
            this.FieldName = fieldName;

            if (!string.IsNullOrEmpty(this.Name))
            {
                this.HeaderText = name;
            }
            else
            {
                if (!string.IsNullOrEmpty(this.FieldName))
                {
                    this.HeaderText = fieldName;
                }
            }
        }

        #region Initialization
    
        /// <summary>
        /// Called from the OwnerTemplate setter on every owner change, including a change to null.
        /// </summary>
        protected internal virtual void Initialize()
        {
            //set sort order before initializing the accessor. 
            if (this.sortOrder != RadSortOrder.None)
            {
                // Re-assigning the stored value through the setter lets a sort order requested
                // while detached reach the new template's SortDescriptors via Sort.
                this.SortOrder = this.sortOrder;
            }


            // The choice of accessor depends on the owner, the master's VirtualMode and
            // Expression, so it is rebuilt after every owner change.
            this.MapColumnAccessors();
        }
        #endregion
    
        #region Properties        

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsFieldNamePath
        {
            get
            {
                // True once FieldName has held a dotted value, as recorded in OnPropertyChanged.
                return this.isFieldNamePath;
            }
        }

        #region Appearance

        [Description("Gets or set the Column Header image."), Category("Appearance"), Browsable(true), DefaultValue(null)]
        [TypeConverter(typeof(Telerik.WinControls.Primitives.ImageTypeConverter))]
        public virtual Image HeaderImage
        {
            get
            {
                return ((Image)(this.GetValue(HeaderImageProperty)));
            }
            set
            {
                this.SetValue(HeaderImageProperty, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Gets or sets the image layout of the image inside the cells."), Category("Appearance"), Browsable(true)]
        [DefaultValue(ImageLayout.None)]
        public virtual ImageLayout ImageLayout
        {
            get
            {
                return (ImageLayout)this.GetValue(ImageLayoutProperty);
            }
            set
            {
                this.SetValue(ImageLayoutProperty, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Gets or sets a value indicating the TextImageRelation."), Category("Appearance"), Browsable(true)]
        [DefaultValue(TextImageRelation.Overlay)]
        public TextImageRelation TextImageRelation
        {
            get
            {
                return (TextImageRelation)this.GetValue(TextImageRelationProperty);
            }
            set
            {
                this.SetValue(TextImageRelationProperty, value);
            }
        }


        #endregion

        #region Layout
        

        #region Width        

        [Description("Gets a value indicating whether the column can be resized."), Browsable(true), Category("Layout")]
        internal virtual bool CanStretch
        {
            get
            {
                // Resizable only when resizing is allowed and the bounds leave room. MinWidth 5
                // with MaxWidth 0 gives true, and MinWidth 80 with MaxWidth 80 gives false. When
                // both are 0 it gives true, because a zero minimum counts as stretchable.
                return this.AllowResize && (this.MaxWidth != this.MinWidth || this.MinWidth == 0);
            }
        }

        [Category("Layout"), Description("Gets or sets the width of the column."), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(50)]
        public virtual int Width
        {
            get
            {
              // The stored value is unscaled and is scaled on read: a stored 50 with
              // DpiScale.Width 1.5 reads as 75. The setter stores what it is given without
              // dividing.
              return (int)Math.Round((int)this.GetValue(WidthProperty) * this.DpiScale.Width);
            }
            set
            {
                this.SetValue(WidthProperty, value);
            }
        }

        [Browsable(true)]
        [Description("Gets or sets the minimum width, in pixels, of the column.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(5)]
        [Category("Layout")]
        public int MinWidth
        {
            get
            {
              // Scaled like Width. The stored default 5 reads as 8 at a 1.5 scale, because
              // Math.Round(7.5) rounds to the even number 8.
              return (int)Math.Round((int)this.GetValue(MinWidthProperty) *  this.DpiScale.Width);
            }
            set
            {
                this.SetValue(MinWidthProperty, value);
            }
        }

        [DefaultValue(0)]
        [Description("Gets or sets the maximal width, in pixels, of the column.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Category("Layout")]
        public int MaxWidth
        {
            get
            {
                // Zero means no upper bound in OnPropertyChanging and OnPropertyChanged, and
                // scaling keeps zero at zero.
                return (int)Math.Round((int)this.GetValue(MaxWidthProperty) *  this.DpiScale.Width);
            }
            set
            {
                this.SetValue(MaxWidthProperty, value);
            }
        }
    
        #endregion
    
        #region Height

        [Category("Layout"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Gets or sets the row span. Used with ColumnGroupsViewDefinition."), DefaultValue(20)]
        public int RowSpan
        {
            get
            {
                // Stored and returned as is, without DPI scaling; the registered default is 20.
                return (int)this.GetValue(RowSpanProperty);
            }
            set
            {
                this.SetValue(RowSpanProperty, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(true), Description("Gets or sets a value indicating whether to stretch the column height vertically. Used with ColumnGroupsViewDefinition."), Category("Layout"), Browsable(true)]
        public bool StretchVertically
        {
            get
            {
                return (bool)this.GetValue(StretchVerticallyProperty);
            }
            set
            {
                this.SetValue(StretchVerticallyProperty, value);
            }
        }
        #endregion

    
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets the mode by which the column automatically adjusts its width after BestFit is executed."), Category("Layout"), Browsable(false)]
        [DefaultValue(BestFitColumnMode.DisplayedCells)]
        public BestFitColumnMode AutoSizeMode
        {
            get
            {
                return (BestFitColumnMode)this.GetValue(AutoSizeModeProperty);
            }
            set
            {
                this.SetValue(AutoSizeModeProperty, value);
            }
        }    
        #endregion
    
        #region Data

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false), DefaultValue(null)]
        [Description("Gets or sets the object that contains data about the column.")]
        public object Tag
        {
            get
            {
                return this.GetValue(TagProperty);
            }
            set
            {
                this.SetValue(TagProperty, value);
            }
        }

        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Data"), DefaultValue("")]
        [Description("Gets or sets the name data source property or database column to which the column is bound.")]
        public string FieldName
        {
            get
            {
                // Returns the cached string rather than reading FieldNameProperty.
                return this.fieldNameCache;
            }
            set
            {
                // The cache is updated before SetValue, so handlers that run during the change
                // already read the new value from the getter.
                fieldNameCache = value;
                this.SetValue(FieldNameProperty, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Data"), DefaultValue("")]
        [Description("Gets or sets the column's unique name in the Columns collection of the owner view template.")]
        public virtual string Name
        {
            get
            {
                // In OnPropertyChanging, changing the name also renames this column's entry in the
                // owner's Columns collection and throws on a duplicate.
                return ((string)(this.GetValue(NameProperty)));
            }
            set
            {
                this.SetValue(NameProperty, value);
            }
        }

        [Description("Gets or sets a value indicating the sort order of data in the column."), NotifyParentProperty(true), Browsable(true), Category("Behavior"), DefaultValue(typeof(RadSortOrder), "None")]
        public RadSortOrder SortOrder
        {
            // The getter has a side effect. While attached it copies the direction of this
            // column's sort descriptor into the sortOrder field, or resets the field to None when
            // the template has no descriptor under this column's Name.
            get
            {
                if (this.ownerTemplate != null)
                {
                    int index = this.ownerTemplate.SortDescriptors.IndexOf(this.Name);
                    if (index >= 0)
                    {
                        this.sortOrder = GridViewHelper.GetSortDirection(this.ownerTemplate.SortDescriptors[index].Direction);
                        return this.sortOrder;
                    }
                    else
                    {
                        this.sortOrder = RadSortOrder.None;
                    }
                }
                return this.sortOrder;
            }

            set
            {
                // While detached or while the master template is loading, the value is only
                // remembered; Initialize applies it once an owner is set.
                if (this.ownerTemplate == null ||
                    (this.ownerTemplate.MasterTemplate != null && this.ownerTemplate.MasterTemplate.IsLoading))
                {
                    this.sortOrder = value;
                    return;
                }

                // Passes multiSortMode true, so other columns' descriptors are kept. The field is
                // updated and the change is notified only when Sort reports a change.
                if (this.Sort(value, true))
                {
                    this.sortOrder = value;
                    this.OnNotifyPropertyChanged("SortOrder");
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Editor(typeof(RadExpressionEditorUITypeEditor), typeof(UITypeEditor)), Browsable(true), Description("Gets or sets the expression used to calculate the values in this column"), Category("Data")]
        public string Expression
        {
            get
            {
                // A non-empty Expression makes ReadOnly report true and makes MapColumnAccessors
                // choose an ExpressionAccessor.
                return ((string)(this.GetValue(ExpressionProperty)));
            }
            set
            {
                this.SetValue(ExpressionProperty, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Gets or sets the value indicating if expression builder menu item will be available to the user."), Category("Data")]
        public bool EnableExpressionEditor
        {
            get
            {
                return (bool)this.GetValue(EnableExpressionEditorProperty);
            }
            set
            {
                this.SetValue(EnableExpressionEditorProperty, value);
            }
        }

        #region Behavior

        [Description("Gets list of BaseConditionalFormattingObject instances that define the currently applied conditional formatting of the data in the column."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), Category("Behavior")]
        [Editor("Telerik.WinControls.UI.Design.FormattingObjectCollectionEditor, Telerik.WinControls.UI.Design, Version=2017.2.502.20, Culture=neutral, PublicKeyToken=5bb2a467cbec794e", typeof(System.Drawing.Design.UITypeEditor))]
        public virtual ConditionalFormattingObjectCollection ConditionalFormattingObjectList
        {
            get
            {
                return this.conditionalFormattingObjects;
            }
        }

        [Description("Gets a value indicating the position of the column in the Columns collection of the OwnerTemplate."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
        {
            get
            {
                // Only GridViewDataColumn instances are looked up in Columns; any other column
                // type, or a detached column, reports -1.
                if (this.ownerTemplate != null && this is GridViewDataColumn)
                {
                    return this.ownerTemplate.Columns.IndexOf((GridViewDataColumn)this);
                }
                return -1;
            }
        }

        [Description("Gets the instance of GridViewTemplate which the column belongs to."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridViewTemplate OwnerTemplate
        {
            get
            {
                return ownerTemplate;
            }
            internal set
            {
                // Only a real change raises notifications and runs Initialize, so assigning the
                // same template again does not rebuild the accessor.
                if(value != this.ownerTemplate)
                {
                    // Changing is raised while the old owner is still set, and Changed is raised
                    // after Initialize has run against the new owner.
                    this.OnNotifyPropertyChanging("OwnerTemplate");
                    this.ownerTemplate = value;
                    this.Initialize();
                    this.OnNotifyPropertyChanged("OwnerTemplate");
                }    
            }
        }

        [Description("Gets a value indicating whether the column is bound to the data field referred by FieldName."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsDataBound
        {
            // Depends only on which accessor MapColumnAccessors chose. A detached column always
            // holds a plain Accessor and so reports false.
            get
            { return this.accessor is BoundAccessor; }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(false), Description("Gets value indicating whether the current column is automatically created when the RadGridView is being bound to a data source.")]
        public bool IsAutoGenerated
        {
            get
            {
                return (bool)this.GetValue(IsAutoGeneratedProperty);
            }
            set
            {
                this.SetValue(IsAutoGeneratedProperty, value);
            }
        }

        [Description("Gets a boolean value indicating whether a sort order of data in the column is currently applied."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsSorted
        {
            // The descriptor is found by the column's Name, not by FieldName.
            get
            { return this.ownerTemplate != null && this.ownerTemplate.SortDescriptors.Contains(this.Name); }
        }

        [Description("Gets a value indicating whether the data in the OwnerTemplate is grouped based on the content of this column."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsGrouped
        {
            // The group descriptor lookup honours the template's CaseSensitive setting, while
            // IsSorted uses the default lookup of SortDescriptors.
            get
            { return this.ownerTemplate != null && this.ownerTemplate.GroupDescriptors.Contains(this.Name, this.ownerTemplate.CaseSensitive); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), DefaultValue(true), Description("Gets or sets a value indicating whether the column will be visible in ColumnChooserElement."), Category("Behavior")]
        public virtual bool VisibleInColumnChooser
        {
            get
            {
                return (bool)this.GetValue(VisibleInColumnChooserProperty);
            }
            set
            {
                this.SetValue(VisibleInColumnChooserProperty, value);
            }
        }

        [Description("Gets or sets a value indicating whether the column is visible."), Category("Appearance"), Browsable(true), DefaultValue(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual bool IsVisible
        {
            get
            {
                return (bool)this.GetValue(IsVisibleProperty);
            }

            set
            {
                this.SetValue(IsVisibleProperty, value);
            }
        }

        [Description("Gets value indicating whether the column contains the currently selected cell in the OwnerTemplate."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsCurrent
        {
            get
            {
                // Setting the value runs the IsCurrent branch of OnPropertyChanging, which asks
                // the master template to make this column current.
                return (bool)this.GetValue(IsCurrentProperty);
            }
            set
            {
                this.SetValue(IsCurrentProperty, value);
            }
        }

        [Description("Gets or sets value indicating whether the current column is pinned and cannot be moved from its location when a user scrolls horizontally."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Behavior"), DefaultValue(false), Browsable(true)]
        public bool IsPinned
        {
            get
            {
                // Any pin position other than None counts as pinned, so Right also reads as true.
                return (((PinnedColumnPosition)this.GetValue(PinPositionProperty)) != PinnedColumnPosition.None);
            }
            set
            {
                // True always pins to the left; pinning to the right needs PinPosition.
                if (value)
                {
                    this.PinPosition = PinnedColumnPosition.Left;
                }
                else
                {
                    this.PinPosition = PinnedColumnPosition.None;
                }
            }
        }

        [DefaultValue(typeof(PinnedColumnPosition), "None")]
        public PinnedColumnPosition PinPosition
        {
            get
            {
                return (PinnedColumnPosition)this.GetValue(PinPositionProperty);
            }
            set
            {
                this.SetValue(PinPositionProperty, value);
            }
        }

        [DefaultValue(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Behavior"), Description("Gets or sets a value indicating whether the user can reorder this column using the mouse."), Browsable(true)]
        public virtual bool AllowReorder
        {
            get
            {
                return (bool)this.GetValue(AllowReorderProperty);
            }
            set
            {
                this.SetValue(AllowReorderProperty, value);
            }
        }

        [Category("Behavior"), Description("Gets or sets value indicating whether the user can sort data based on the contents of this column."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), DefaultValue(true)]
        public virtual bool AllowSort
        {
            get
            {
                return (bool)this.GetValue(AllowSortProperty);
            }
            set
            {
                this.SetValue(AllowSortProperty, value);
            }
        }

        [DefaultValue(true), Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Gets or sets a value indicating whether the user can group data based on the content of this column."), Browsable(true)]
        public virtual bool AllowGroup
        {
            get
            {
                return (bool)this.GetValue(AllowGroupProperty);
            }
            set
            {
                this.SetValue(AllowGroupProperty, value);
            }
        }

        [Description("Gets or sets a value indicating whether the user can edit the data in the column's cells."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Behavior"), DefaultValue(false), Browsable(true)]
        public virtual bool ReadOnly
        {
            get
            {
                // A computed column is never editable, whatever ReadOnlyProperty holds.
                if (!String.IsNullOrEmpty(this.Expression))
                {
                    return true;
                }
                return (bool)this.GetValue(ReadOnlyProperty);
            }
            set
            {
                this.SetValue(ReadOnlyProperty, value);
            }
        }

        [Description("Gets or sets value indicating whether the user can resize the column."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Behavior"), DefaultValue(true), Browsable(true)]
        public virtual bool AllowResize
        {
            get
            {
                return (bool)this.GetValue(AllowResizeProperty);
            }
            set
            {
                this.SetValue(AllowResizeProperty, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Behavior"), Description("Gets or sets value indicating whether the user can hide the column."), Browsable(true), DefaultValue(true)]
        public virtual bool AllowHide
        {
            get
            {
                return (bool)this.GetValue(AllowHideProperty);
            }
            set
            {
                this.SetValue(AllowHideProperty, value);
            }
        }

        #endregion

        [Description("Gets or sets the caption text on the column's header cell."), Category("Appearance"), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Localizable(true), Browsable(true)]
        public virtual string HeaderText
        {
            get
            {
                return ((string)(this.GetValue(HeaderTextProperty)));
            }
            set
            {
                this.SetValue(HeaderTextProperty, value);
            }
        }

        [DefaultValue(true), Browsable(true), Description("Disable or Enable HTML-like text rendering in the column."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
        public bool DisableHTMLRendering
        {
            get
            {
                return (bool)this.GetValue(DisableHTMLRenderingProperty);
            }
            set
            {
                this.SetValue(DisableHTMLRenderingProperty, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Behavior"), DefaultValue(false), Description("Gets or sets value indicating whether the text in each cell in the column should be wrapped."), Browsable(true)]
        public bool WrapText
        {
            get
            {
                return (bool)this.GetValue(WrapTextProperty);
            }
            set
            {
                this.SetValue(WrapTextProperty, value);
            }
        }

        [Browsable(true), Category("Appearance"), Description("Gets or sets a value which determines whether an ellipsis is shown when the whole text of the cells can not be displayed."), DefaultValue(true)]
        public bool AutoEllipsis
        {
            get
            {
                return (bool)this.GetValue(AutoEllipsisProperty);
            }
            set
            {
                this.SetValue(AutoEllipsisProperty, value);
            }
        }

        [Category("Appearance"), DefaultValue(ContentAlignment.MiddleCenter), Description("Gets or sets a value indicating the position of the HeaderText within the header cell."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public ContentAlignment HeaderTextAlignment
        {
            get
            {
                return (ContentAlignment)this.GetValue(HeaderTextAlignmentProperty);
            }
            set
            {
                this.SetValue(HeaderTextAlignmentProperty, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), DefaultValue(ContentAlignment.MiddleLeft), Description("Gets or sets a value indicating the position of the cell content within a column's cells."), Browsable(true)]
        public virtual ContentAlignment TextAlignment
        {
            get
            {
                return (ContentAlignment)this.GetValue(TextAlignmentProperty);
            }
            set
            {
                this.SetValue(TextAlignmentProperty, value);
            }
        }

        #endregion
    
        #region Methods

        protected EventDispatcher EventDispatcher
        {
            get
            {
                // Null while detached. OnPropertyChanging and OnPropertyChanged check for null
                // before raising width events.
                if (this.ownerTemplate != null)
                {
                    return this.ownerTemplate.EventDispatcher;
                }
                return null;
            }
        }
        #endregion

        /// <summary>
        /// The setter disposes the accessor it replaces. Assigning an equal instance does nothing
        /// and disposes nothing.
        /// </summary>
        internal Accessor Accessor
    {
        get { return accessor; }
        set
        {
            if (!object.Equals(accessor, value))
            {
                if (accessor != null)
                {
                    accessor.Dispose();
                }
                accessor = value;
            }
        }
    }    

    [Browsable(false)]
    internal virtual bool CanSort
    {
        get
        {
            // The template-level EnableSorting must also be on; a detached column relies on
            // AllowSort alone.
            if (ownerTemplate != null)
            {
                return ownerTemplate.EnableSorting && this.AllowSort;
            }
            return this.AllowSort;
        }
    }

    [Browsable(false)]
    internal virtual bool CanGroup
    {
        get
        {
            if (ownerTemplate == null)
            {
                return this.AllowGroup;
            }
            // Same rule as CanSort, applied to AllowGroup and the template's EnableGrouping.
            return this.AllowGroup && this.ownerTemplate.EnableGrouping;
         }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never), Description("Gets value indicating whether a column can be current.")]
    internal virtual bool CanBeCurrent
    {
        get
        {
            // A base column can never become current: the IsCurrent branch of OnPropertyChanging
            // cancels every attempt unless a derived type returns true here.
            return false;
        }
    }

    public SizeF DpiScale
    {
        get
        {
            return this.dpiScale;
        }

        // Only settable inside the assembly. Setting it rescales nothing at once; the width
        // getters apply it on each read.
        internal set
        {
            this.dpiScale = value;
        }
    }

    public void BestFit()
    {
        // Best fit needs the owner's queue, so a detached column ignores the request.
        if (this.ownerTemplate == null)
        {
            return;
        }
        // The column is queued before the view is notified. Any later width change removes it from
        // the queue again, in both OnPropertyChanging and OnPropertyChanged.
        this.ownerTemplate.BestFitQueue.EnqueueBestFitColumn(this);
        this.ownerTemplate.OnViewChanged(this.ownerTemplate, new DataViewChangedEventArgs(ViewChangedAction.BestFitColumn, this));
    }

    /// <summary>
    /// Returns true only when SortDescriptors changed. In single-sort mode with more than one
    /// descriptor, a cancelable SortChanging event is raised first, then the collection is cleared
    /// inside a BeginUpdate/EndUpdate batch. With exactly one descriptor, that descriptor is
    /// replaced in place.
    /// </summary>
    public bool Sort(RadSortOrder sortOrder, bool multiSortMode)
    {
        if (!this.CanSort || this.ownerTemplate == null)
        {
            return false;
        }

        SortDescriptor descriptor = new SortDescriptor(this.Name, GridViewHelper.GetSortDirection(sortOrder));
        SortDescriptorCollection sortedColumns = this.ownerTemplate.SortDescriptors;
        // Example: descriptors [A, B] with multiSortMode false gives true; [A] alone, or any
        // multi-sort call, gives false.
        bool clearingSortedColumns = !multiSortMode && sortedColumns.Count > 1;

        if (clearingSortedColumns)
        {
            if (sortOrder == RadSortOrder.None)
            {
                // Clearing to None adds no descriptor, so the changing event reports a null
                // descriptor.
                descriptor = null;
            }

            // A handler that sets Cancel stops the sort before the collection is touched.
            if (this.RaiseSortingChanging(descriptor))
            {
                return false;
            }                        

            sortedColumns.BeginUpdate();
            sortedColumns.Clear();
        }

        // Looked up by Name after any Clear, so in the clearing case the index is -1.
        int index = sortedColumns.IndexOf(this.Name);
        if (index >= 0)
        {
            // For an existing descriptor, None removes it and a different direction is written
            // into the same descriptor object. The same direction counts as no change.
            if (sortOrder == RadSortOrder.None)
            {
                sortedColumns.RemoveAt(index);
                return true;
            }
            else if (sortOrder != GridViewHelper.GetSortDirection(sortedColumns[index].Direction))
            {
                SortDescriptor sortDescriptor = sortedColumns[index];
                sortDescriptor.Direction = GridViewHelper.GetSortDirection(sortOrder);

                return true;
            }

            return false;
        }

        // Asking for None on a column that has no descriptor changes nothing beyond the clearing
        // done above.
        if (sortOrder == RadSortOrder.None)
        {
            if (clearingSortedColumns)
            {
                sortedColumns.EndUpdate();
            }

            return false;
        }

        // Example: in single-sort mode with [A], sorting column C ascending replaces A and gives
        // [C]; in multi-sort mode the result would be [A, C].
        if (!multiSortMode && sortedColumns.Count == 1)
        {
            sortedColumns[0] = descriptor;
        }
        else
        {
            sortedColumns.Add(descriptor);
        }

        if (clearingSortedColumns)
        {
            sortedColumns.EndUpdate();
        }

        return true;
    }

    /// <summary>
    /// Builds a Batch changing event whose added list holds the single descriptor, or null when
    /// clearing to None. It returns the Cancel flag a handler left on the event; a detached column
    /// never cancels.
    /// </summary>
    private bool RaiseSortingChanging(SortDescriptor descriptor)
    {
        if (this.ownerTemplate != null)
        {
            List<SortDescriptor> added = new List<SortDescriptor> { descriptor };
            GridViewCollectionChangingEventArgs e = new GridViewCollectionChangingEventArgs(
                this.ownerTemplate, NotifyCollectionChangedAction.Batch, added,
                this.ownerTemplate.SortDescriptors, -1, -1, null);

            this.EventDispatcher.RaiseEvent <GridViewCollectionChangingEventArgs>
                (EventDispatcher.SortChangingEvent, this.ownerTemplate, e);
            return e.Cancel;
        }

        return false;
    }

    /// <summary>
    /// Gets string value representing the groupby expression for the column
    /// </summary>
    public virtual string GetDefaultGroupByExpression()
    {
        // The header text is used for the alias and the Name for both field references. For
        // example, Name "Price" with HeaderText "Unit price" gives "[Price] as [Unit price] Group
        // By [Price]", and an empty header uses "Price" in all three places.
        string t = this.HeaderText;
        if (string.IsNullOrEmpty(t))
        {
            t = this.Name;
        }
        return string.Format("[{0}] as [{1}] {2} [{0}]", this.Name, t, "Group By");
    }
    

    public bool CanDragToGroup(GridViewTemplate template)
    {
        // A non-null template must be this column's owner; passing null skips that check.
        if (template != null && this.ownerTemplate != template)
        {
            return false;
        }

        // Every condition must hold: visible, groupable, drag-to-group allowed, not already
        // grouped, and grouping enabled on the owner.
        return this.IsVisible && this.CanGroup &&
            this.ownerTemplate.AllowDragToGroup && !this.IsGrouped && this.ownerTemplate.EnableGrouping;
    }

    public bool CanDragToGroup()
    {
        return this.CanDragToGroup(null);
    }

    public override string ToString()
    {
        // Produces the header text followed by the runtime type name in parentheses. For example,
        // header "Price" on a type named PriceColumn gives "Price (PriceColumn)".
        return string.Format("{0} ({1})", this.HeaderText, this.GetType().Name);
    }

    /// <summary>
    /// The base column picks no cell type and returns null.
    /// </summary>
    public virtual Type GetCellType(GridViewRowInfo row)
    {
        return null;
    }

    /// <summary>
    /// Picks one accessor by priority. A detached column gets a plain Accessor, and virtual mode on
    /// the master wins over everything else. Next comes a non-empty Expression, then a field the
    /// template reports as data bound; anything else gets the plain Accessor.
    /// </summary>
    private void MapColumnAccessors()
    {
        if (this.ownerTemplate == null)
        {
            // Assigning through the Accessor property, not the field, is what disposes the
            // previous accessor.
            this.Accessor = new Accessor(this);
            return;
        }

        if (this.ownerTemplate.MasterTemplate != null && this.ownerTemplate.MasterTemplate.VirtualMode)
        {
            this.Accessor = new VirtualAccessor(this);
        }
        else if (!string.IsNullOrEmpty(this.Expression))
        {
            this.Accessor = new ExpressionAccessor(this);
        }
        else if (this.ownerTemplate.IsDataBoundColumn(this))
        {
            this.Accessor = new BoundAccessor(this);
        }
        else
        {
            this.Accessor = new Accessor(this);
        }
    }

    /// <summary>
    /// Derived columns can override this to change the default that the MinWidth serialization pair
    /// below compares against and restores.
    /// </summary>
    protected virtual int GetDefaultMinWidth()
    {
        return 5;
    }

    /// <summary>
    /// Every property is treated as cancelable, so a Cancel set in OnPropertyChanging can apply to
    /// any of them, not only to those registered with Cancelable.
    /// </summary>
    protected override bool IsPropertyCancelable(RadPropertyMetadata metadata)
    {
        return true;
    }    

    /// <summary>
    /// ShouldSerializeMinWidth and ResetMinWidth follow the WinForms designer naming convention
    /// that is found by reflection. They use GetDefaultMinWidth, not the registered default.
    /// </summary>
    private bool ShouldSerializeMinWidth()
    {
        return this.MinWidth != this.GetDefaultMinWidth();
    }

    private void ResetMinWidth()
    {
        this.MinWidth = this.GetDefaultMinWidth();
    }

    /// <summary>
    /// Counts visible columns and leaves out grouped ones unless the template shows grouped
    /// columns. Example: three visible columns with one grouped give 2 when ShowGroupedColumns is
    /// false and 3 when it is true. An owner template must be set.
    /// </summary>
    private int GetVisibleColumnsCount(IEnumerable columns)
    {
        int result = 0;
        bool showGroupedColumns = this.OwnerTemplate.ShowGroupedColumns;

        foreach (GridViewColumn col in columns)
        {
            if (!col.IsVisible)
            {
                continue;
            }

            if (!col.IsGrouped || showGroupedColumns)
            {
                result += 1;
            }
        }

        return result;
    }
    #endregion

    #region IEditorProvider implementation

    /// <summary>
    /// The base column offers no editor; derived columns supply their own.
    /// </summary>
    public virtual IInputEditor GetDefaultEditor()
    {
        return null;
    }

    public virtual Type GetDefaultEditorType()
    {
        return null;
    }

    public virtual void InitializeEditor(IInputEditor editor)
    {
    }

    #endregion

    /// <summary>
    /// Wraps the arguments in a GridViewEvent with this column as sender and hands it to the
    /// synchronization service for the owner template. A detached column sends nothing.
    /// </summary>
    protected virtual void DispatchEvent(
        Telerik.WinControls.UI.KnownEvents id,
        GridEventType type,
        GridEventDispatchMode dispatchMode,
        object originator,
        object[] arguments)
    {
        if (this.ownerTemplate == null)
        {
            return;
        }

        GridViewEventInfo eventInfo = new GridViewEventInfo(id, type, dispatchMode);
        GridViewEvent e = new GridViewEvent(this, originator, arguments, eventInfo);
        GridViewSynchronizationService.DispatchEvent(this.ownerTemplate, e, false);
    }

    /// <summary>
    /// Chooses the kind of event a property change becomes. AllowGroup affects only data, while
    /// FieldName, PinPosition and Expression affect both data and UI; every other property affects
    /// only the UI. The dispatch mode is always Send.
    /// </summary>
    protected virtual GridEventType GetEventInfo(RadProperty property, out GridEventDispatchMode dispatchMode)
    {
        dispatchMode = GridEventDispatchMode.Send;
        if (property == AllowGroupProperty)
        {
            return GridEventType.Data;
        }
        if (property == FieldNameProperty || property == PinPositionProperty || property == ExpressionProperty)
        {
            return GridEventType.Both;
        }
        return GridEventType.UI;
    }

    #region INotifyPropertyChangingEx Members

    /// <summary>
    /// Backing delegate for the PropertyChanging event; the add and remove accessors below update
    /// it without taking a lock.
    /// </summary>
    private PropertyChangingEventHandlerEx PropertyChangingEx;
    public event PropertyChangingEventHandlerEx PropertyChanging
    {
        add
        {
            // Compare-and-swap loop: combine with a snapshot and publish only if the field still
            // holds that snapshot. Otherwise it retries with the newer value, so concurrent
            // subscriptions are not lost.
            PropertyChangingEventHandlerEx handlerA = this.PropertyChangingEx;
            PropertyChangingEventHandlerEx handlerB;
            do
            {
                handlerB = handlerA;
                PropertyChangingEventHandlerEx handler2 = (PropertyChangingEventHandlerEx)Delegate.Combine(handlerB, value);
                handlerA = Interlocked.CompareExchange<PropertyChangingEventHandlerEx>(ref this.PropertyChangingEx, handler2, handlerB);
            }
            while (handlerA != handlerB);
        }
        remove
        {
            // The same retry loop as add, using Delegate.Remove.
            PropertyChangingEventHandlerEx handlerA = this.PropertyChangingEx;
            PropertyChangingEventHandlerEx handlerB;
            do
            {
                handlerB = handlerA;
                PropertyChangingEventHandlerEx handler2 = (PropertyChangingEventHandlerEx)Delegate.Remove(handlerB, value);
                handlerA = Interlocked.CompareExchange<PropertyChangingEventHandlerEx>(ref this.PropertyChangingEx, handler2, handlerB);
            }
            while (handlerA != handlerB);
        }
    }

    protected void OnNotifyPropertyChanging(string propertyName)
    {
        PropertyChangingEventArgsEx e = new PropertyChangingEventArgsEx(propertyName);
        this.OnNotifyPropertyChanging(e);
    }

    protected virtual void OnNotifyPropertyChanging(PropertyChangingEventArgsEx e)
    {
        // Copied to a local so that an unsubscribe between the null check and the call cannot
        // leave a null delegate to invoke.
        PropertyChangingEventHandlerEx handler = this.PropertyChangingEx;
        if (handler != null)
        {
            handler(this, e);
        }
    }

    #endregion

    #region RadObject
    /// <summary>
    /// Validation hook for RadObject changes, where setting e.Cancel rejects the new value. Without
    /// an owner template it returns before any check and before the base call.
    /// </summary>
    protected override void OnPropertyChanging(RadPropertyChangingEventArgs e)
    {
        if (this.ownerTemplate == null)
        {
            return;
        }
        if (e.Property == WidthProperty)
        {
            int w = (int)e.NewValue;
            int max = this.MaxWidth;
            int min = this.MinWidth;
            // A width below MinWidth is always rejected. A width above MaxWidth is rejected only
            // when a maximum exists and is greater than the minimum. Example: with MinWidth 20 and
            // MaxWidth 100, 10 and 150 are cancelled and 60 passes; with MaxWidth 0, only values
            // under 20 fail. The new value is compared as given, while MinWidth and MaxWidth are
            // read DPI scaled.
            e.Cancel = w < min || (max > min && w > max && max > 0);

            if(this.OwnerTemplate != null)
            {
                // Any attempted width change removes the column from the pending best-fit queue,
                // even one that is cancelled later.
                this.OwnerTemplate.BestFitQueue.Dequeue(this);
            }

            if (this.EventDispatcher != null)
            {
                // The handler receives the column's Index and the proposed width and starts from
                // the bounds decision. Its Cancel is copied back, so it can override that decision
                // either way.
                ColumnWidthChangingEventArgs args = new ColumnWidthChangingEventArgs(this.Index, w);
                args.Cancel = e.Cancel;
                this.EventDispatcher.RaiseEvent<ColumnWidthChangingEventArgs>(EventDispatcher.ColumnWidthChanging, this, args);
                e.Cancel = args.Cancel;
            }
        }
        else if (e.Property == IsCurrentProperty)
        {
            // With no master template, or while CurrentChanged is suspended, the change is not
            // cancelled and the base handler is skipped.
            if (this.ownerTemplate.MasterTemplate == null ||
                GridViewSynchronizationService.IsEventSuspended(this.ownerTemplate, KnownEvents.CurrentChanged))
            {
                return;
            }

            bool v = (bool)e.NewValue;

            if (v)
            {
                if (!this.CanBeCurrent)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // The master makes the decision; if it does not report this column as current
                    // afterwards, the change is cancelled.
                    this.ownerTemplate.MasterTemplate.CurrentColumn = this;
                    e.Cancel = this.ownerTemplate.MasterTemplate.CurrentColumn != this;
                }
            }
            else
            {
                this.ownerTemplate.MasterTemplate.CurrentColumn = null;
                // Clearing IsCurrent is cancelled only if the master still reports this column as
                // current.
                e.Cancel = this.ownerTemplate.MasterTemplate.CurrentColumn == this;
            }
        }
        else if (e.Property == IsVisibleProperty)
        {
            bool v = (bool)e.NewValue;
            // Hiding is cancelled only when AllowHide is false and more than one column still
            // counts as visible; showing is never cancelled. Example: AllowHide false with three
            // visible, ungrouped columns blocks hiding.
            e.Cancel = !v && !this.AllowHide && this.GetVisibleColumnsCount(this.OwnerTemplate.Columns) > 1;
        }
        else if (e.Property == NameProperty)
        {
            string newName = (string)e.NewValue;
            // A duplicate name in the same template throws instead of cancelling; renaming to the
            // name this column already has passes.
            if (this.ownerTemplate.Columns.Contains(newName) && this != this.ownerTemplate.Columns[newName])
            {
                throw new InvalidOperationException("A column with the same Name already exists in the collection");
            }
            // The Columns collection is renamed before the new value is stored, so name lookups in
            // the collection already use the new name.
            this.ownerTemplate.Columns.Rename((string)e.OldValue, newName);
        }     

        base.OnPropertyChanging(e);
    }

    protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
    {
        // The base runs first, so the new value is in place before the clamps and the dispatch
        // below.
        base.OnPropertyChanged(e);
        if (e.Property == MinWidthProperty)
        {
            int min = this.MinWidth;
            // A MinWidth above the current width pushes the width up, storing it divided back by
            // the scale. Example at scale 1.5: a stored MinWidth of 100 reads as 150, so Width is
            // stored as round(150 / 1.5) = 100 and reads as 150.
            if (this.Width < min && min != 0)
            {
                this.Width = (int)Math.Round((float)min / this.DpiScale.Width);
            }
        }
        else if (e.Property == MaxWidthProperty)
        {
            int max = this.MaxWidth;
            // The same clamp for a non-zero maximum; a MaxWidth of 0 never shrinks the width.
            if (this.Width > max && max != 0)
            {
                this.Width = (int)Math.Round((float)max / this.DpiScale.Width);
            }
        }
        else if (e.Property == FieldNameProperty)
        {
            string newFieldName = (string)e.NewValue;
            // Keeps the cache in step whenever FieldNameProperty changes, whether or not the
            // change came through the FieldName setter.
            this.fieldNameCache = newFieldName;

            if (!string.IsNullOrEmpty(newFieldName) && newFieldName.Contains("."))
            {
                this.isFieldNamePath = true;
            }
        }
        // Every property change, including the ones handled above, is forwarded to the owner
        // template as a Changed event carrying the change arguments.
        GridEventDispatchMode mode = GridEventDispatchMode.Send;
        GridEventType type = this.GetEventInfo(e.Property, out mode);
        this.DispatchEvent(KnownEvents.Changed, type, mode, this.ownerTemplate, new object[] { e });

        if (e.Property == WidthProperty)
        {
            if (this.OwnerTemplate != null)
            {
                // After a width change the column is dequeued again, then ColumnWidthChanged is
                // raised with the column's Index.
                this.OwnerTemplate.BestFitQueue.Dequeue(this);
            }

            if (this.EventDispatcher != null)
            {
                ColumnWidthChangedEventArgs args = new ColumnWidthChangedEventArgs(this.Index);
                this.EventDispatcher.RaiseEvent<ColumnWidthChangedEventArgs>(EventDispatcher.ColumnWidthChanged, this, args);
            }
        }
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// Each edit is forwarded as a Data-type Collection event carrying the action and the new and
    /// old items, with the collection itself as originator.
    /// </summary>
    private void ConditionalFormattingObjects_CollectionChanged(object sender, Telerik.WinControls.Data.NotifyCollectionChangedEventArgs e)
    {
        this.DispatchEvent(KnownEvents.Collection, GridEventType.Data, GridEventDispatchMode.Send,
            this.conditionalFormattingObjects, new object[] { e.Action, e.NewItems, e.OldItems });
    }
    #endregion

    /// <summary>
    /// The operation type is not used here; the value always comes from the current accessor's
    /// indexer for the row.
    /// </summary>
    internal virtual object GetValue(GridViewRowInfo row, GridViewDataOperation type)
    {
        return this.accessor[row];
    }
    #region RadProperties
    /// <summary>
    /// Its registered default is an empty string. OnPropertyChanged watches it to keep
    /// fieldNameCache and isFieldNamePath current.
    /// </summary>
    public static RadProperty FieldNameProperty = RadProperty.Register(
        "FieldName", typeof(string), typeof(GridViewColumn), new RadElementPropertyMetadata(string.Empty));

    public static RadProperty NameProperty = RadProperty.Register(
        "Name", typeof(string), typeof(GridViewColumn), new RadElementPropertyMetadata(string.Empty));

    /// <summary>
    /// A null default means a column built with no name and no field name shows no header text.
    /// </summary>
    public static RadProperty HeaderTextProperty = RadProperty.Register(
        "HeaderText", typeof(string), typeof(GridViewColumn), new RadElementPropertyMetadata(null));

    /// <summary>
    /// An empty default keeps the column editable and lets MapColumnAccessors choose a
    /// non-expression accessor.
    /// </summary>
    public static RadProperty ExpressionProperty = RadProperty.Register(
        "Expression", typeof(string), typeof(GridViewColumn), new RadElementPropertyMetadata(string.Empty));

    public static RadProperty EnableExpressionEditorProperty = RadProperty.Register(
        "EnableExpressionEditor", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(false));

    /// <summary>
    /// Changes to it are checked against AllowHide in OnPropertyChanging.
    /// </summary>
    public static RadProperty IsVisibleProperty = RadProperty.Register(
        "IsVisible", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    public static RadProperty IsAutoGeneratedProperty = RadProperty.Register(
        "IsAutoGenerated", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(false));

    public static RadProperty VisibleInColumnChooserProperty = RadProperty.Register(
        "VisibleInColumnChooser", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    /// <summary>
    /// The None default means unpinned; IsPinned reads it, and GetEventInfo routes its changes to
    /// both data and UI.
    /// </summary>
    public static RadProperty PinPositionProperty = RadProperty.Register(
        "PinPosition", typeof(PinnedColumnPosition), typeof(GridViewColumn),
            new RadElementPropertyMetadata(PinnedColumnPosition.None));

    /// <summary>
    /// CanSort combines it with the template's EnableSorting.
    /// </summary>
    public static RadProperty AllowSortProperty = RadProperty.Register(
        "AllowSort", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    /// <summary>
    /// GetEventInfo dispatches changes to it as Data events; CanGroup combines it with the
    /// template's EnableGrouping.
    /// </summary>
    public static RadProperty AllowGroupProperty = RadProperty.Register(
        "AllowGroup", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    public static RadProperty ReadOnlyProperty = RadProperty.Register(
        "ReadOnly", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(false));

    /// <summary>
    /// The registered default of AllowResize is true, which matches the DefaultValue(true)
    /// attribute on the property.
    /// </summary>
    public static RadProperty AllowResizeProperty = RadProperty.Register(
        "AllowResize", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    public static RadProperty AllowHideProperty = RadProperty.Register(
        "AllowHide", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    /// <summary>
    /// Defaults to true, so HTML-like rendering is off unless this is cleared.
    /// </summary>
    public static RadProperty DisableHTMLRenderingProperty = RadProperty.Register(
        "DisableHTMLRendering", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    public static RadProperty WrapTextProperty = RadProperty.Register(
        "WrapText", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(false));

    public static RadProperty TextAlignmentProperty = RadProperty.Register(
        "TextAlignment", typeof(ContentAlignment), typeof(GridViewColumn),
            new RadElementPropertyMetadata(ContentAlignment.MiddleLeft));

    public static RadProperty HeaderTextAlignmentProperty = RadProperty.Register(
        "HeaderTextAlignment", typeof(ContentAlignment), typeof(GridViewColumn),
            new RadElementPropertyMetadata(ContentAlignment.MiddleCenter));

    public static RadProperty HeaderImageProperty =
        RadProperty.Register("HeaderImage", typeof(Image), typeof(GridViewColumn), new RadElementPropertyMetadata(null));

    public static RadProperty ImageLayoutProperty = RadProperty.Register(
        "ImageLayout", typeof(ImageLayout), typeof(GridViewColumn),
            new RadElementPropertyMetadata(ImageLayout.None));

    /// <summary>
    /// Registers an <see cref="T:Telerik.WinControls.RadProperty" /> to get or set a value indicating the position of the image in relation to the text in the header cell.
    /// </summary>
    public static RadProperty TextImageRelationProperty =
        RadProperty.Register("TextImageRelation", typeof(TextImageRelation), typeof(GridViewColumn),
            new RadElementPropertyMetadata(TextImageRelation.Overlay));

    /// <summary>
    /// Registers an <see cref="T:Telerik.WinControls.RadProperty" /> to get or set the width of the column.  
    /// </summary>
    public static RadProperty WidthProperty = RadProperty.Register(
        "Width", typeof(int), typeof(GridViewColumn), new RadElementPropertyMetadata(50, ElementPropertyOptions.Cancelable));

    public static RadProperty RenderWidthProperty = RadProperty.Register(
        "RenderWidth", typeof(int), typeof(GridViewColumn), new RadElementPropertyMetadata(50, ElementPropertyOptions.Cancelable));          

    /// <summary>
    /// Registers an <see cref="T:Telerik.WinControls.RadProperty" /> to indicate the MinWidth that the current column can have
    /// </summary>
    public static RadProperty MinWidthProperty = RadProperty.Register(
        "MinWidth", typeof(int), typeof(GridViewColumn), new RadElementPropertyMetadata(5));

    /// <summary>
    /// Registers an <see cref="T:Telerik.WinControls.RadProperty" /> to indicate the MaxWidth that the current column can have
    /// </summary>

    public static RadProperty MaxWidthProperty = RadProperty.Register(
        "MaxWidth", typeof(int), typeof(GridViewColumn), new RadElementPropertyMetadata(0));

    /// <summary>
    /// Read and written without DPI scaling, unlike the width properties.
    /// </summary>
    public static RadProperty RowSpanProperty = RadProperty.Register(
        "RowSpan", typeof(int), typeof(GridViewColumn), new RadElementPropertyMetadata(20));

    public static RadProperty StretchVerticallyProperty = RadProperty.Register(
        "StretchVertically", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    public static RadProperty ShowEditorProperty =
        RadProperty.Register("ShowEditor", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(false));

    /// <summary>
    /// Registered as Cancelable, matching the checks in the IsCurrent branch of OnPropertyChanging.
    /// </summary>
    public static RadProperty IsCurrentProperty =
        RadProperty.Register("IsCurrent", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(false, ElementPropertyOptions.Cancelable));

    public static RadProperty AutoEllipsisProperty =
        RadProperty.Register("AutoEllipsis", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    /// <summary>
    /// The registered default DisplayedCells matches the DefaultValue attribute on AutoSizeMode.
    /// </summary>
    public static RadProperty AutoSizeModeProperty =
        RadProperty.Register("AutoSizeMode", typeof(BestFitColumnMode), typeof(GridViewColumn),
            new RadElementPropertyMetadata(BestFitColumnMode.DisplayedCells));

    public static RadProperty AllowReorderProperty =
        RadProperty.Register("AllowReorder", typeof(bool), typeof(GridViewColumn), new RadElementPropertyMetadata(true));

    /// <summary>
    /// Holds any object the caller supplies; the column itself never reads it.
    /// </summary>
    public static RadProperty TagProperty = RadProperty.Register(
        "Tag", typeof(object), typeof(GridViewColumn), new RadElementPropertyMetadata(null));

    #endregion
    }    
}

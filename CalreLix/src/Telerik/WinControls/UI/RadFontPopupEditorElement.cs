/*
 * Implements a drop-down font picker. Installed families are read once into a name list and a
 * name-to-Font map, then listed in a two-column RadListView hosted in the popup under a Recently
 * Used group and an All Fonts group. Picking an item copies its name to the editor text and raises
 * SelectedFontChanged and PreviewFontChanged; hovering raises only PreviewFontChanged, and only
 * when SelectOnHover is on. Closing the popup with a selection moves that name to the front of the
 * recent list and rebuilds every item, with the selection handler detached so the rebuild raises
 * no events.
 */
namespace Telerik.WinControls.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Text;
    using System.Drawing;
    using Telerik.WinControls.UI;
    using System.Windows.Forms;

    /// <summary>
    /// Represents a popup editor element that lets the user pick an installed font.
    /// </summary>
    public class RadFontPopupEditorElement : RadPopupEditorElement
    {
        #region Fields

        private RadListView fontListView;
        /// <summary>
        /// Maps each family name to one Font at this element's size. Regular is preferred, and
        /// otherwise the first style available in FontStyle's value order is used. CellFormatting
        /// reads this map to draw the Preview column.
        /// </summary>
        private Dictionary<string, Font> fonts;
        /// <summary>
        /// Family names in the order of the installed collection, filled by PopulateFonts from the
        /// constructor. The All Fonts group is built from it, and the text box autocomplete list is
        /// copied from it once.
        /// </summary>
        private readonly List<string> fontNames;
        /// <summary>
        /// Names ordered most recent first, used for the Recently Used group and capped by
        /// recentlyusedItemsCount in UpdateRecentlyUsed.
        /// </summary>
        private List<string> recentlyUsedFonts;
        private ListViewDataItemGroup recentlyUsedFontsGroup;
        private ListViewDataItemGroup allFontsGroup;
        private int recentlyusedItemsCount = 10;
        private bool selectOnHover;
        /// <summary>
        /// previewFont is the last name reported through PreviewFontChanged, and previousFont the
        /// last reported through SelectedFontChanged, so selecting the same name again does not
        /// raise SelectedFontChanged.
        /// </summary>
        private string previewFont;
        private string previousFont;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the underlying RadListView control.
        /// </summary>
        [Description("Returns the underlying RadListView control.")]
        public RadListView FontListView
        {
            get { return this.fontListView; }
        }

        /// <summary>
        /// Returns a list that contains all system fonts.
        /// </summary>
        [Description("Returns a list that contains all system fonts.")]
        public List<string> FontNames
        {
            get { return this.fontNames; }
        }

        /// <summary>
        /// Gets or sets the visibility of the Recently Used Fonts section.
        /// </summary>
        [Description("Gets or sets the visibility of the Recently Used Fonts section.")]
        public bool ShowRecentlyUsedFonts
        {
            get { return fontListView.ShowGroups; }
            set { fontListView.ShowGroups = value; }
        }

        /// <summary>
        /// Gets or sets the selected font.
        /// </summary>
        [Description("Gets or sets the visibility of the Recently Used Fonts section.")]
        public string SelectedFont
        {
            get
            {
                // Returns an empty string when nothing is selected.
                string result = "";
                if (this.fontListView.SelectedItem != null)
                {
                    result = this.fontListView.SelectedItem.Text;
                }
                return result;
            }
            set
            {
                // An empty string is ignored rather than clearing the selection, and an unknown
                // name leaves the selection unchanged. Matching is exact and case-sensitive, and
                // the first match wins. That is the Recently Used copy when a font appears in both
                // groups, because those items are added first. A successful set goes through
                // FontListView_SelectedItemChanged and raises its events.
                if (value != string.Empty)
                {
                    if (this.fontListView.SelectedItem != null && this.fontListView.SelectedItem.Text == value)
                    {
                        return;
                    }

                    foreach (var item in fontListView.Items)
                    {
                        if (item.Text == value)
                        {
                            this.fontListView.SelectedItem = item;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the hovered font when the drop down is opened. 
        /// </summary>
        [Description("Gets the hovered font when the drop down is opened.")]
        public string PreviewFont
        {
            get { return this.previewFont; }
            private set { this.previewFont = value; }
        }

        /// <summary>
        /// Gets or sets the count of the items in the recently used fonts section.
        /// </summary>
        [Description("Gets or sets the count of the items in the recently used fonts section.")]
        public int RecentlyUsedItemsCount
        {
            get { return this.recentlyusedItemsCount; }
            set
            {
                // Changing the cap clears the whole history and rebuilds the items, even when the
                // new cap is larger.
                this.recentlyusedItemsCount = value;
                this.recentlyUsedFonts.Clear();
                this.BuildDetailItems();
            }
        }

        /// <summary>
        /// Enable or disables the preview font functionality. 
        /// </summary>
        [Description("Enable or disables the preview font functionality.")]
        public bool SelectOnHover
        {
            get { return this.selectOnHover; }
            set { this.selectOnHover = value; }
        }

        /// <summary>
        /// Allows you to localize the text of the All Fonts group.
        /// </summary>
        [Description("Allows you to localize the text of the All Fonts group.")]
        public string AllFontsItemText
        {
            get { return this.allFontsGroup.Text; }
            set { this.allFontsGroup.Text = value; }
        }

        /// <summary>
        /// Allows you to localize the text of the Recently Used group.
        /// </summary>
        [Description("Allows you to localize the text of the Recently Used group.")]
        public string RecentlyUsedItemText
        {
            get { return this.recentlyUsedFontsGroup.Text; }
            set { this.recentlyUsedFontsGroup.Text = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Fires when the selected font is changed.
        /// </summary>
        [Description("Fires when the selected font is changed.")]
        public event SelectedFontEventHandler SelectedFontChanged;

        /// <summary>
        /// Raises the <see cref="SelectedFontChanged"/> event.
        /// </summary>
        protected virtual void OnSelctedFontChanged(object sender, SelectedFontEventArgs e)
        {
            // The sender argument is ignored; the event is raised with this element as sender. The
            // same holds for PreviewFontChanged below.
            if (this.SelectedFontChanged != null)
            {
                this.SelectedFontChanged(this, e);
            }
        }

        /// <summary>
        /// Fires when the hovered font is changed.
        /// </summary>
        [Description("Fires when the hovered font is changed.")]
        public event SelectedFontEventHandler PreviewFontChanged;

        /// <summary>
        /// Raises the <see cref="PreviewFontChanged"/> event.
        /// </summary>
        protected virtual void OnPreviewFontChanged(object sender, SelectedFontEventArgs e)
        {
            if (this.PreviewFontChanged != null)
            {
                this.PreviewFontChanged(this, e);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RadFontPopupEditorElement"/> class.
        /// </summary>
        public RadFontPopupEditorElement() :
            base()
        {
            this.fonts = new Dictionary<string, Font>();
            this.fontNames = new List<string>();
            // Runs before the list view exists and sizes every preview font from this element's
            // Font at this moment.
            this.PopulateFonts();
            this.recentlyUsedFonts = new List<string>();

            this.fontListView = new RadListView();
            this.fontListView.AllowEdit = false;
            this.fontListView.EnableCustomGrouping = true;
            this.fontListView.EnableGrouping = true;
            this.fontListView.ShowGroups = true;
            this.fontListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontListView.ViewType = ListViewType.DetailsView;
            this.fontListView.ShowColumnHeaders = false;
            this.fontListView.Columns.Add("FontName");
            this.fontListView.Columns.Add("Preview");
            this.fontListView.FullRowSelect = true;
            this.fontListView.ShowGridLines = false;
            // Together with FontListView_SelectedItemChanging, this keeps group header rows from
            // becoming the selected item.
            this.fontListView.ListViewElement.ViewElement.SelectGroupItems = false;
            this.fontListView.SelectedItemChanged += new EventHandler(FontListView_SelectedItemChanged);
            this.fontListView.ItemMouseUp += new ListViewItemMouseEventHandler(FontListView_ItemMouseUp);
            this.fontListView.KeyDown += new KeyEventHandler(FontListView_KeyDown);
            this.fontListView.GroupExpanding += new EventHandler<ListViewGroupCancelEventArgs>(FontListView_GroupExpanding);
            this.fontListView.CellFormatting += new ListViewCellFormattingEventHandler(FontListView_CellFormatting);
            this.fontListView.VisualItemFormatting += new ListViewVisualItemEventHandler(FontListView_VisualItemFormatting);
            this.fontListView.SelectedItemChanging += new ListViewItemCancelEventHandler(FontListView_SelectedItemChanging);
            this.fontListView.ItemMouseEnter += new ListViewItemEventHandler(FontListView_ItemMouseEnter);

            this.recentlyUsedFontsGroup = new ListViewDataItemGroup("Recently Used Fonts");
            this.allFontsGroup = new ListViewDataItemGroup("All Fonts");

            // The Recently Used group is added first, so it appears above All Fonts.
            this.fontListView.Groups.Add(this.recentlyUsedFontsGroup);
            this.fontListView.Groups.Add(this.allFontsGroup);

            // Autocomplete appends the rest of a matching font name as the user types. Its source
            // is filled from fontNames here, so names added to FontNames later are not offered.
            this.TextBoxElement.TextBoxItem.TextBoxControl.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            System.Windows.Forms.AutoCompleteStringCollection source = new System.Windows.Forms.AutoCompleteStringCollection();
            source.AddRange(this.fontNames.ToArray());
            this.TextBoxElement.TextBoxItem.TextBoxControl.AutoCompleteCustomSource = source;
            this.TextBoxElement.TextBoxItem.TextBoxControl.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.TextBoxElement.StretchVertically = true;
            this.TextBoxElement.Padding = new System.Windows.Forms.Padding(0);
            this.TextBoxElement.Margin = new System.Windows.Forms.Padding(0);

            this.PopupOpening += new System.ComponentModel.CancelEventHandler(FontPopupEditorElement_PopupOpening);
            this.PopupOpened += new EventHandler(FontPopupEditorElement_PopupOpened);
            this.PopupClosed += new RadPopupClosedEventHandler(FontPopupEditorElement_PopupClosed);
            this.TextBoxElement.TextBoxItem.KeyDown += new System.Windows.Forms.KeyEventHandler(TextBoxItem_KeyDown);

            // Ties the popup container's back color one way to the text box item's back color.
            this.ContainerElement.BindProperty(VisualElement.BackColorProperty, this.TextBoxElement.TextBoxItem, VisualElement.BackColorProperty, PropertyBindingOptions.OneWay);

            // The history is empty at this point, so only the All Fonts group gets items.
            this.BuildDetailItems();
        }

        #endregion

        #region RadFontPopupEditor Event Handlers

        void FontListView_SelectedItemChanging(object sender, ListViewItemCancelEventArgs e)
        {
            // Group header rows cannot become the selected item.
            if (e.Item is ListViewDataItemGroup)
            {
                e.Cancel = true;
            }
        }

        void FontListView_ItemMouseEnter(object sender, ListViewItemEventArgs e)
        {
            if (!this.selectOnHover)
                return;

            if (e.Item is ListViewDataItemGroup)
            {
                return;
            }

            // Hovering the same row again raises nothing; only a change of name is reported.
            if (this.PreviewFont != e.Item.Text)
            {
                this.PreviewFont = e.Item.Text;
                this.OnPreviewFontChanged(this, new SelectedFontEventArgs(this.PreviewFont));
            }
        }

        void FontListView_VisualItemFormatting(object sender, ListViewVisualItemEventArgs e)
        {
            // Group header rows get no expand toggle and no hover or highlight effects. With
            // FontListView_GroupExpanding this makes the groups fixed, always-open sections.
            DetailListViewGroupVisualItem item = e.VisualItem as DetailListViewGroupVisualItem;
            if (item != null)
            {
                item.ToggleElement.Visibility = ElementVisibility.Collapsed;
                item.ItemHotTrackingEnabled = false;
                item.EnableHighlight = false;
                item.EnableBorderHighlight = false;
            }
        }

        void FontListView_CellFormatting(object sender, ListViewCellFormattingEventArgs e)
        {
            e.CellElement.DrawBorder = false;
            DetailListViewDataCellElement cell = e.CellElement as DetailListViewDataCellElement;
            if (cell != null)
            {
                // The Preview cell holds the family name, which is looked up in the fonts map to
                // draw the text in that family. A family with no entry in the map, meaning it has
                // no usable style, gets blank preview text.
                if (cell.Data.Name == "Preview")
                {
                    string fontName = cell.Text;
                    if (this.fonts.ContainsKey(fontName))
                    {
                        cell.Font = this.fonts[fontName];
                    }
                    else
                    {
                        cell.Text = "";
                    }

                    return;
                }

                // Every other cell drops any locally set font, so only Preview cells show a
                // family's font.
                cell.ResetValue(VisualElement.FontProperty, ValueResetFlags.Local);
            }
        }

        void FontListView_GroupExpanding(object sender, ListViewGroupCancelEventArgs e)
        {
            // Cancels the toggle when the group is already expanded, so a group can never be
            // collapsed.
            if (e.Group.Expanded)
            {
                e.Cancel = true;
            }
        }

        void FontListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Closing the popup triggers FontPopupEditorElement_PopupClosed, which records the
                // selection as recently used.
                this.ClosePopup();
                this.TextBoxElement.TextBoxItem.HostedControl.Focus();
            }
        }

        void FontPopupEditorElement_PopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            // A close with nothing selected changes neither the history nor the items.
            if (this.fontListView.SelectedItem == null)
                return;

            this.UpdateRecentlyUsed(this.fontListView.SelectedItem.Text);
            // The rebuild restores the selection by name with events detached. Because the name
            // was just moved to the front of the history, the restored item is its Recently Used
            // copy whenever groups are shown.
            this.BuildDetailItems();

            this.TextBoxElement.TextBoxItem.HostedControl.Focus();

            // A hovered but unchosen font may have been reported last; this reports the committed
            // font again so the final preview matches SelectedFont.
            if (this.PreviewFont != this.SelectedFont)
            {
                this.PreviewFont = this.SelectedFont;
                this.OnPreviewFontChanged(this, new SelectedFontEventArgs(this.PreviewFont));
            }
        }

        void TextBoxItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                foreach (var item in fontListView.Items)
                {
                    // Enter selects the first item whose name matches the typed text, ignoring
                    // case through ToLower. The history is updated but not redrawn until the next
                    // BuildDetailItems.
                    if (item.Text.ToLower() == this.TextBoxElement.TextBoxItem.Text.ToLower())
                    {
                        this.fontListView.SelectedItem = item;
                        this.UpdateRecentlyUsed(item.Text);
                        break;
                    }
                }
            }

            // Up and Down are consumed so the caret does not move, and they open the popup with
            // keyboard focus in the list.
            if (e.KeyCode == System.Windows.Forms.Keys.Up || e.KeyCode == System.Windows.Forms.Keys.Down)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.ShowPopup();
                this.fontListView.Focus();
            }
        }

        void FontPopupEditorElement_PopupOpened(object sender, EventArgs e)
        {
            this.fontListView.Focus();
        }

        void FontListView_ItemMouseUp(object sender, ListViewItemMouseEventArgs e)
        {
            if (e.Item is ListViewDataItemGroup)
                return;

            this.ClosePopup();
        }

        void FontPopupEditorElement_PopupOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.fontListView.ShowGroups)
            {
                // Scrolls to the top so the Recently Used group is in view each time the popup
                // opens with groups shown.
                this.fontListView.ListViewElement.ViewElement.VScrollBar.Value = 0;
            }
        }

        void FontListView_SelectedItemChanged(object sender, EventArgs e)
        {
            string fontName = "";
            if (this.fontListView.SelectedItem != null)
            {
                fontName = fontListView.SelectedItem.Text;

                // The editor text follows the selection; the assignment is skipped when the text
                // already matches.
                if (this.Text != fontName)
                {
                    this.Text = fontListView.SelectedItem.Text;
                }

                // SelectedFontChanged is raised only when the name differs from the previously
                // selected font, while PreviewFontChanged is raised on every selection. Neither is
                // raised while BuildDetailItems has this handler detached.
                if (this.previousFont != fontName)
                {
                    this.OnSelctedFontChanged(this, new SelectedFontEventArgs(fontName));
                }

                // The field is written directly, and PreviewFontChanged is raised on every
                // selection, including a repeat of the same name.
                this.previewFont = fontName;
                this.OnPreviewFontChanged(this, new SelectedFontEventArgs(this.previewFont));
                this.previousFont = fontName;
            }
        }
        #endregion

        #region Methods

        private void UpdateRecentlyUsed(string fontName)
        {
            // Removing any existing entry first keeps each name at most once in the history.
            if (this.recentlyUsedFonts.Contains(fontName))
            {
                this.recentlyUsedFonts.Remove(fontName);
            }

            // With groups hidden, the name is only removed and not re-added, so the history
            // shrinks instead of growing.
            if (this.fontListView.ShowGroups)
            {
                this.recentlyUsedFonts.Insert(0, fontName);
            }

            // The list grows by at most one per call, so dropping the single oldest entry keeps
            // the cap. For example, with a cap of 10 and 10 names, a new name makes 11 and the
            // last is removed. A name already present is removed and reinserted, so the count
            // stays at 10.
            if (this.recentlyUsedFonts.Count > this.recentlyusedItemsCount)
            {
                this.recentlyUsedFonts.RemoveAt(this.recentlyUsedFonts.Count - 1);
            }
        }

        private void BuildDetailItems()
        {
            // Detached so that clearing and reselecting items raises neither SelectedFontChanged
            // nor PreviewFontChanged. It is reattached at the end.
            this.fontListView.SelectedItemChanged -= new EventHandler(FontListView_SelectedItemChanged);
            string currentSelectedFont = "";
            if (this.fontListView.SelectedItem != null)
            {
                currentSelectedFont = this.fontListView.SelectedItem.Text;
            }

            this.fontListView.BeginUpdate();
            this.fontListView.Items.Clear();
            foreach (string fontName in this.recentlyUsedFonts)
            {
                // Both columns hold the family name: column 0 is shown as text, and column 1 is
                // the key FontListView_CellFormatting uses to apply the preview font.
                ListViewDataItem item = new ListViewDataItem(fontName);
                item[0] = fontName;
                item[1] = fontName;
                item.Group = this.recentlyUsedFontsGroup;
                this.fontListView.Items.Add(item);
            }

            foreach (string fontName in this.fontNames)
            {
                ListViewDataItem item = new ListViewDataItem(fontName);
                item[0] = fontName;
                item[1] = fontName;
                item.Group = this.allFontsGroup;
                this.fontListView.Items.Add(item);
            }

            this.fontListView.EndUpdate();

            // Reselects by name, first match, since clearing the items discarded the old item
            // objects.
            if (currentSelectedFont != string.Empty)
            {
                foreach (var item in this.fontListView.Items)
                {
                    if (item.Text == currentSelectedFont)
                    {
                        this.fontListView.SelectedItem = item;
                        break;
                    }
                }
            }

            this.fontListView.SelectedItemChanged += new EventHandler(FontListView_SelectedItemChanged);
        }

        /// <summary>
        /// Expects fontNames and the fonts map to be empty, because Dictionary.Add throws
        /// ArgumentException for a name already present. A family whose name is empty is skipped
        /// entirely.
        /// </summary>
        protected internal void PopulateFonts()
        {
            InstalledFontCollection fonts = new InstalledFontCollection();
            FontFamily[] ff = fonts.Families;
            for (int i = 0; i < fonts.Families.Length; i++)
            {
                FontFamily family = fonts.Families[i];
                if (!string.IsNullOrEmpty(family.Name))
                {
                    this.fontNames.Add(family.Name);

                    if (family.IsStyleAvailable(FontStyle.Regular))
                    {
                        Font font = new Font(family.Name, this.Font.Size, FontStyle.Regular);
                        this.fonts.Add(family.Name, font);
                    }
                    else
                    {
                       // Tries each FontStyle value in enum order and keeps the first available
                       // one. If none is available, the name stays listed but has no map entry.
                       foreach (FontStyle fontStyle in Enum.GetValues(typeof(FontStyle)))
                       {
                           if (family.IsStyleAvailable(fontStyle))
                           {
                               Font font = new Font(family.Name, this.Font.Size, fontStyle);
                               this.fonts.Add(family.Name, font);
                               break;
                           }
                       }
                    }
                }
            }
        }

        #endregion

        #region PopupEditor Implementation

        protected override void ApplyThemeToPopup(RadPopupControlBase popup)
        {
            base.ApplyThemeToPopup(popup);

            // The hosted list view takes the owning control's theme only when that theme name is
            // non-empty; otherwise it keeps its own.
            if (this.ElementTree != null && this.ElementTree.ComponentTreeHandler != null &&
                !string.IsNullOrEmpty(this.ElementTree.ComponentTreeHandler.ThemeName))
            {
                this.fontListView.ThemeName = this.ElementTree.ComponentTreeHandler.ThemeName;
            }
        }

        protected override RadPopupControlBase CreatePopupForm()
        {
            // The cast below requires the base popup to be a RadPopupContainerForm; any other type
            // throws InvalidCastException. The borderless 420 by 400 container hosts the single
            // list view created in the constructor.
            RadPopupControlBase popup = base.CreatePopupForm();
            RadPopupContainer popupform = new RadPopupContainer();
            popupform.PanelElement.Border.Visibility = ElementVisibility.Collapsed;
            popupform.Size = new System.Drawing.Size(420, 400);
            popupform.Controls.Add(this.fontListView);
            popup.Controls.Add(popupform);
            ((RadPopupContainerForm)popup).Panel = popupform.PanelContainer;

            return popup;
        }
  
        /// <summary>
        /// Theme lookup resolves this element as RadDropDownListElement, so it takes drop-down list
        /// styling.
        /// </summary>
        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(RadDropDownListElement);
            }
        }

        #endregion
   }
}

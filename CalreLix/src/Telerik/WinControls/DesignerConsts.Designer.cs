namespace Telerik.WinControls
{
    using System;
    using System.ComponentModel;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DesignerConsts
    {
        public const string KeyToken = ", Culture=neutral, PublicKeyToken=5bb2a467cbec794e";

        public const string RadItemDesignerString = "Telerik.WinControls.UI.Design.RadItemDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadControlDesignerString = "Telerik.WinControls.UI.Design.RadControlDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadControlDesignerLiteString = "Telerik.WinControls.UI.Design.RadControlDesignerLite, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadControlAutoSizeDesignerString = "Telerik.WinControls.UI.Design.RadControlAutoSizeDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadScreenTipDocumentDesignerString = "Telerik.WinControls.UI.Design.RadScreenTipDocumentDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string CustomShapeDesignerString = "Telerik.WinControls.OldShapeEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string InputBindingEditorString = "Telerik.WinControls.UI.Design.InputBindingEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string ShadowSettingsConverterString = "Telerik.WinControls.UI.Design.ShadowSettingsConverter, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadItemCollectionEditorString = "Telerik.WinControls.UI.Design.RadItemCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string ShortcutsDesignerString = "Telerik.WinControls.UI.Design.ShortcutsDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadControlCodeDomSerializerString = "Telerik.WinControls.UI.Design.RadControlCodeDomSerializer, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string DataPointCodeDomSerializerString = "Telerik.WinControls.UI.Design.DataPointCodeDomSerializer, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string CodeDomSerializerString = "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
        public const string RadItemCodeDomSerializerString = "Telerik.WinControls.UI.Design.RadItemCodeDomSerializer, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadBreadCrumbDesignerString = "Telerik.WinControls.UI.Design.RadBreadCrumbDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadThemeComponentBaseDesignerString = "Telerik.WinControls.UI.Design.RadThemeComponentBaseDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadThemeManagerDesignerString = "Telerik.WinControls.UI.Design.RadThemeManagerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadDesktopAlertDesignerString = "Telerik.WinControls.UI.Design.RadDesktopAlertDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string ImageTypeConverterString = "Telerik.WinControls.UI.Design.ImageTypeConverter, Telerik.WinControls, Version=2016.3.1024.20" + KeyToken;
        public const string ThemeNameEditorString = "Telerik.WinControls.UI.Design.ThemeNameEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string PivotFieldListThemeNameEditorString = "Telerik.WinControls.UI.Design.PivotFieldListThemeNameEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string ImageIndexEditorString = "Telerik.WinControls.UI.Design.ImageIndexEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string ImageKeyEditorString = "Telerik.WinControls.UI.Design.ImageKeyEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string NoneExcludedImageIndexConverterString = "Telerik.WinControls.UI.Design.NoneExcludedImageIndexConverter, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadImageKeyConverterString = "Telerik.WinControls.UI.Design.RadImageKeyConverter, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string FileNameEditorString = "System.Windows.Forms.Design.FileNameEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
        public const string ShadowSettingsEditorString = "Telerik.WinControls.UI.Design.ShadowSettingsEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadSplitButtonElementDesignerString = "Telerik.WinControls.UI.Design.RadSplitButtonElementDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadPanelBarGroupDesignerString = "Telerik.WinControls.UI.Design.RadPanelBarGroupDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadPanelBarDesignerString = "Telerik.WinControls.UI.Design.RadPanelBarDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadTabItemDesignerString = "Telerik.WinControls.UI.Design.RadTabItemDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadButtonItemDesignerString = "Telerik.WinControls.UI.Design.RadButtonItemDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadGalleryElementDesignerString = "Telerik.WinControls.UI.Design.RadGalleryElementDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadRotatorDesignerString = "Telerik.WinControls.UI.Design.RadRotatorDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadRibbonBarButtonGroupDesignerString = "Telerik.WinControls.UI.Design.RadRibbonBarButtonGroupDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string ContextualTabGroupDesignerString = "Telerik.WinControls.UI.Design.ContextualTabGroupDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadTabStripDesignerString = "Telerik.WinControls.UI.Design.RadTabStripDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadGroupBoxDesignerString = "Telerik.WinControls.UI.Design.RadGroupBoxDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadScrollablePanelDesignerString = "Telerik.WinControls.UI.Design.RadScrollablePanelDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string DataEntryScrollablePanelContainerDesignerString = "Telerik.WinControls.UI.Design.DataEntryScrollablePanelContainerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadRibbonBarGroupDesignerString = "Telerik.WinControls.UI.Design.RadRibbonBarGroupDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadMenuItemDesignerString = "Telerik.WinControls.UI.Design.RadMenuItemDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string ContextualTabGroupTabsEditorString = "Telerik.WinControls.UI.Design.ContextualTabGroupTabsEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadDropDownButtonDesignerString = "Telerik.WinControls.UI.Design.RadDropDownButtonDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadMenuDesignerString = "Telerik.WinControls.UI.Design.RadMenuDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadRibbonBarDesignerString = "Telerik.WinControls.UI.Design.RadRibbonBarDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadDropDownButtonElementDesignerString = "Telerik.WinControls.UI.Design.RadDropDownButtonElementDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadApplicationMenuDesignerString = "Telerik.WinControls.UI.Design.RadApplicationMenuDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadContextMenuDesignerString = "Telerik.WinControls.UI.Design.RadContextMenuDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadImageTypeEditorString = "Telerik.WinControls.UI.Design.RadImageTypeEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string CommandTabsCollectionEditorString = "Telerik.WinControls.UI.Design.CommandTabsCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadRichTextEditorDesignerString = "Telerik.WinControls.UI.Design.RadRichTextEditorDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RichTextEditorAssociatedEditorString = "Telerik.WinControls.UI.Design.RichTextEditorAssociatedEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RichTextEditorRibbonBarDesignerString = "Telerik.WinControls.UI.Design.RichTextEditorRibbonBarDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RichTextEditorCommandTabsCollectionEditorString = "Telerik.WinControls.UI.Design.RichTextEditorCommandTabsCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RichTextEditorQuickAccessToolBarItemsCollectionEditorString = "Telerik.WinControls.UI.Design.RichTextEditorQuickAccessToolBarItemsCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RichTextEditorRulerDesignerString = "Telerik.WinControls.UI.Design.RichTextEditorRulerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string LayoutElementDesignerString = "Telerik.WinControls.UI.Design.LayoutElementDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string DockingManagerDesignerString = "Telerik.WinControls.UI.Design.DockingManagerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadSchedulerNavigatorDesignerString = "Telerik.WinControls.UI.Design.RadSchedulerNavigatorDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string DockSiteDesignerString = "Telerik.WinControls.UI.Design.DockSiteDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string DockThemeNameEditorString = "Telerik.WinControls.UI.Design.DockThemeNameEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadContextMenuManagerDesignerString = "Telerik.WinControls.UI.Design.RadContextMenuManagerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string MultilineStringEditorString = "System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

        public const string RadPageViewPageCollectionEditorString = "Telerik.WinControls.UI.Design.RadPageViewPageCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadPageViewDesignerString = "Telerik.WinControls.UI.Design.RadPageViewDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadPageViewPageDesignerString = "Telerik.WinControls.UI.Design.RadPageViewPageDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadListControlDataItemCollectionDesignerString = "Telerik.WinControls.UI.Design.RadListControlCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadImageShapeEditorString = "Telerik.WinControls.UI.Design.RadImageShapeEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadListControlDesignerString = "Telerik.WinControls.UI.Design.RadListControlDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadCommandBarDesignerString = "Telerik.WinControls.UI.Design.RadCommandBarDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string CommandBarStripElementDesignerString = "Telerik.WinControls.UI.Design.CommandBarStripElementDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadCommandBarToolstripsHolderPanelDesignerString = "Telerik.WinControls.UI.Design.RadCommandBarToolstripsHolderDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string CommandBarStripElementCollectionEditorString = "Telerik.WinControls.UI.Design.CommandBarStripElementCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string CommandBarRowElementCollectionEditorString = "Telerik.WinControls.UI.Design.CommandBarRowElementCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadCommandBarBaseItemCollectionEditorString = "Telerik.WinControls.UI.Design.RadCommandBarBaseItemCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadWizardDesignerString = "Telerik.WinControls.UI.Design.RadWizardDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadCalculatorDropDownDesignerString = "Telerik.WinControls.UI.Design.RadCalculatorDropDownDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadWizardPageCollectionEditorString = "Telerik.WinControls.UI.Design.RadWizardPageCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadRibbonBarBackstageItemsCollectionEditorString = "Telerik.WinControls.UI.Design.RadRibbonBarBackstageItemCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadRibbonBarBackstageViewDesignerString = "Telerik.WinControls.UI.Design.RadRibbonBarBackstageViewDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string BackstageViewPageDesignerString = "Telerik.WinControls.UI.Design.BackstageViewPageDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string ListViewItemCollectionDesignerString = "Telerik.WinControls.UI.Design.ListViewItemCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string ListViewGroupCollectionDesignerString = "Telerik.WinControls.UI.Design.ListViewGroupCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string ListViewColumnCollectionDesignerString = "Telerik.WinControls.UI.Design.ListViewColumnCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadListViewDesignerString = "Telerik.WinControls.UI.Design.RadListViewDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadCardViewDesignerString = "Telerik.WinControls.UI.Design.RadCardViewDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadMaskEditBoxDesignerString = "Telerik.WinControls.UI.Design.RadMaskEditBoxDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadPropertyGridDesignerString = "Telerik.WinControls.UI.Design.RadPropertyGridDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string FormattingObjectCollectionEditorString = "Telerik.WinControls.UI.Design.FormattingObjectCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadCarouselDesignerString = "Telerik.WinControls.UI.Design.RadCarouselDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadSplitterDesignerString = "Telerik.WinControls.UI.Design.RadSplitterDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadSplitContainerDesignerString = "Telerik.WinControls.UI.Design.RadSplitContainerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadSplitPanelDesignerString = "Telerik.WinControls.UI.Design.SplitPanelDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadTreeViewDesignerString = "Telerik.WinControls.UI.Design.RadTreeViewDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadGridViewDesignerString = "Telerik.WinControls.UI.Design.RadGridViewDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadMapDesignerString = "Telerik.WinControls.UI.Design.RadMapDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadVirtualGridDesignerString = "Telerik.WinControls.UI.Design.RadVirtualGridDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadChartViewDesignerString = "Telerik.WinControls.UI.Design.RadChartViewDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadDockDesignerString = "Telerik.WinControls.UI.Design.RadDockDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadSchedulerDesignerString = "Telerik.WinControls.UI.Design.RadSchedulerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadMultiColumnComboDesignerString = "Telerik.WinControls.UI.Design.RadMultiColumnComboDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string TextOrHtmlSelectorEditorString = "Telerik.WinControls.UI.Design.TextOrHtmlSelector, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadStatusStripDesignerString = "Telerik.WinControls.UI.Design.RadStatusStripDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadTilePanelDesignerString = "Telerik.WinControls.UI.Design.RadTilePanelDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadTileElementDesignerString = "Telerik.WinControls.UI.Design.RadTileElementDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string TileGroupElementDesignerString = "Telerik.WinControls.UI.Design.TileGroupElementDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string LiveTileFrameCollectionEditorString = "Telerik.WinControls.UI.Design.LiveTileFrameCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadPrintDocumentDesignerString = "Telerik.WinControls.UI.Design.RadPrintDocumentDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadTextBoxControlDesignerString = "Telerik.WinControls.UI.Design.RadTextBoxControlDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadAutoCompleteBoxControlDesignerString = "Telerik.WinControls.UI.Design.RadAutoCompleteBoxControlDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadGanttViewDesignerString = "Telerik.WinControls.UI.Design.RadGanttViewDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadTextBoxDesignerString = "Telerik.WinControls.UI.Design.RadTextBoxDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadCollapsiblePanelDesignerString = "Telerik.WinControls.UI.Design.RadCollapsiblePanelDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string CollapsiblePanelScrollablePanelContainerDesignerString = "Telerik.WinControls.UI.Design.CollapsiblePanelScrollablePanelContainerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string StringArrayEditor = "System.Windows.Forms.Design.StringArrayEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
        public const string RadTextBoxControlAutoCompleteDataMemberFieldEditorString = "Telerik.WinControls.UI.Design.AutoCompleteDataMemberFieldEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string DataFieldTypeConverterString = "System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

        public const string PivotGroupsEditorCollectionEditorString = "Telerik.WinControls.UI.Design.PivotGroupsCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string PivotAggregatesCollectionEditorString = "Telerik.WinControls.UI.Design.PivotAggregatesCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string PivotFiltersCollectionEditorString = "Telerik.WinControls.UI.Design.PivotFiltersCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadPivotGridDesignerString = "Telerik.WinControls.UI.Design.RadPivotGridDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string PivotFieldListDesignerString = "Telerik.WinControls.UI.Design.PivotFieldListDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string PivotPropertyNamesEditor = "Telerik.WinControls.UI.Design.PivotPropertyNameEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string DataMemberListEditor = "System.Windows.Forms.Design.DataMemberListEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

        public const string PdfViewerNavigatorDesignerString = "Telerik.WinControls.UI.Design.PdfViewerNavigatorDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string PdfViewerDesignerString = "Telerik.WinControls.UI.Design.PdfViewerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadTrackBarRangeCollectionEditorString = "Telerik.WinControls.UI.Design.RadTrackBarControlCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadTrackBarDesignerString = "Telerik.WinControls.UI.Design.RadTrackBarDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadRatingDesignerString = "Telerik.WinControls.UI.Design.RadRatingDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadRangeSelectorDesignerString = "Telerik.WinControls.UI.Design.RadRangeSelectorDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadBindingNavigatorDesignerString = "Telerik.WinControls.UI.Design.RadBindingNavigatorDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string AssociatedControlEditorString = "Telerik.WinControls.UI.Design.AssociatedControlEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadFormDesignerLite = "Telerik.WinControls.UI.Design.RadFormDesignerLite, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadCheckedItemCollectionDesignerString = "Telerik.WinControls.Design.RadCheckedDropDownListCollectionEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadRadialGaugeDesignerString = "Telerik.WinControls.UI.Design.RadRadialGaugeDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string NeedleDesignerString = "Telerik.WinControls.UI.Design.NeedleDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string TicksDesignerString = "Telerik.WinControls.UI.Design.TicksDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string ArcDesignerString = "Telerik.WinControls.UI.Design.ArcDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string LabelsDesignerString = "Telerik.WinControls.UI.Design.LabelsDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string SingleLabelsDesignerString = "Telerik.WinControls.UI.Design.SingleLabelDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadLinearGaugeDesignerString = "Telerik.WinControls.UI.Design.RadLinearGaugeDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string LinearTicksDesignerString = "Telerik.WinControls.UI.Design.LinearTicksDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string LinearSingleLabelsDesignerString = "Telerik.WinControls.UI.Design.LinearSingleLabelDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string LinearBarDesignerString = "Telerik.WinControls.UI.Design.LinearBarDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string LinearGaugeNeedleIndicatorDesignerString = "Telerik.WinControls.UI.Design.LinearGaugeNeedleIndicatorDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string LinearGaugeLabelsDesignerString = "Telerik.WinControls.UI.Design.LinearGaugeLabelsDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string LinearGaugeLineDesignerString = "Telerik.WinControls.UI.Design.LinearGaugeLineDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string ColorDialogDesignerString = "Telerik.WinControls.UI.Design.ColorDialogDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadSpellCheckerDesignerString = "Telerik.WinControls.UI.Design.RadSpellCheckerDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadReminderDesignerString = "Telerik.WinControls.UI.Design.RadReminderDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadSchedulerReminderDesignerString = "Telerik.WinControls.UI.Design.RadSchedulerReminderDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadMarkupDialogDesignerString = "Telerik.WinControls.UI.Design.RadMarkupDialogDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadThemesDesignerString = "Telerik.WinControls.UI.Design.RadThemesDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string DiagramAssociatedEditorString = "Telerik.WinControls.UI.Design.RadDiagramAssociatedEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string DiagramDesignerString = "Telerik.WinControls.UI.Design.RadDiagramDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string DiagramRibbonDesignerString = "Telerik.WinControls.UI.Design.RadDiagramRibbonDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;

        public const string RadPopupEditorDesignerString = "Telerik.WinControls.UI.Design.RadPopupEditorDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadPopupEditorAssociatedControlString = "Telerik.WinControls.UI.Design.RadPopupEditorAssociatedControl, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadLayoutControlDesignerString = "Telerik.WinControls.UI.Design.RadLayoutControlDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadDataLayoutDesignerString = "Telerik.WinControls.UI.Design.RadDataLayoutDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string RadWaitingBarDesignerString = "Telerik.WinControls.UI.Design.RadWaitingBarDesigner, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
        public const string WaitingBarAssociatedControlEditorString = "Telerik.WinControls.UI.Design.WaitingBarAssociatedControlEditor, Telerik.WinControls.UI.Design, Version=2016.3.1024.20" + KeyToken;
    }
}

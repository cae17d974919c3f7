/*
 * Writes a grid's columns and rows to an HTML file as one table, streaming each part to disk as
 * soon as it is built. RunExport moves the work onto the grid's UI thread when needed.
 * RunExportCall then freezes validation and selection events, paging, layout and scroll state,
 * writes the document head, the column list and every exported row, and restores that state in a
 * finally block. CreateRowElement turns each traversed row into HTML cells; with visual settings
 * on, it borrows pooled visual row and cell elements to read colors, fonts and alignment, keeping
 * only styles that differ from a base cell. Options set through mostly write-only properties, plus
 * three events, shape what is written.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using Telerik.WinControls.UI.Export.HTML;
using Telerik.WinControls.Elements;
using Telerik.WinControls.Data;
using Telerik.WinControls.Design;

#endregion

namespace Telerik.WinControls.UI.Export
{
	/// <summary>
	/// Holds the export options plus the per-run state (base cell, base styles, element providers)
	/// that RunExportCall and CreateHtmlTableElement set up and CreateRowElement reads. One
	/// instance can run several exports; each run reinitialises the base cell and providers.
	/// </summary>
	public class ExportToHTML : Telerik.WinControls.Export.IExportGridTo
	{
		#region Properties

		#region Public

        /// <summary>
        /// When true, every column is written as an auto-sized column element, so grid widths,
        /// Scale and FitWidthSize do not affect column width.
        /// </summary>
        public bool AutoSizeColumns
        {
            get { return this.autoSizeColumns; }
            set { this.autoSizeColumns = value; }
        }

        /// <summary>
        /// Represents the grid's hierarchy export option
        /// </summary>
        public bool ExportHierarchy
        {
            // Turns on hierarchy traversal of child rows and the empty indent cells that
            // CreateRowElement puts before each row's content.
            set { this.exportHierarchy = value; }
        }

        /// <summary>
        /// Represents the export fit width size in milimeters 
        /// <remarks>This is supported in MS Word2007+ and Excell2007+</remarks>
        /// </summary>
        public int FitWidthSize
        {
            // A value above zero scales all column widths so their total matches this size, and
            // columns are then written with the "mm" unit; zero or less keeps pixel widths.
            set { this.fitWidthSize = value; }
        }

        /// <summary>
        /// Represents the grid's summaries export options
        /// </summary>
        public SummariesOption SummariesExportOption
        {
            // DoNotExport drops every summary row; ExportOnlyTop and ExportOnlyBottom keep summary
            // rows of only that position; other values keep all of them.
            set { this.summariesExportOption = value; }
        }

        /// <summary>
        /// Chooses which child view of a hierarchy row becomes active before the row is exported;
        /// only SelectViewToExport raises ChildViewExporting.
        /// </summary>
        public ChildViewExportMode ChildViewExportMode
        {
            get { return this.childViewExportMode; }
            set { this.childViewExportMode = value; }
        }

        /// <summary>
        /// Represents the grid's hidden column export option
        /// </summary>
        public HiddenOption HiddenColumnOption
        {
            // Defaults to DoNotExport, which leaves hidden columns out of both the column list and
            // the cells; ExportAsHidden writes them with a collapsed visibility style.
            set { this.hiddenColumnOption = value; }
        }

        /// <summary>
        /// Represents the grid's hidden row export option
        /// </summary>
        public HiddenOption HiddenRowOption
        {
            set { this.hiddenRowOption = value; }
        }

        /// <summary>
        /// Represents the grid's paging export option
        /// </summary>
        public PagingExportOption PagingExportOption
        {
            // AllPages turns grid paging off for the run so every row is traversed, then turns it
            // back on and returns to the saved page.
            set { this.pagingExportOption = value; }
        }
        /// <summary>
        /// Represents the RadGridView, which is to be exported.
        /// </summary>
        public RadGridView RadGridViewToExport
        {
            set { this.radGridView = value; }
        }

        /// <summary>
        /// The extension of the exported file
        /// </summary>
        public string FileExtension
        {
            // Replaces whatever extension the target file name has; give it without a leading dot,
            // since a dot is inserted before it.
            set { this.fileExtension = value; }
        }

        /// <summary>
        /// Passed to the HtmlExportElement constructor as the table caption; the caption formatting
        /// event can still change it.
        /// </summary>
        public string TableCaption
        {
            set { this.tableCaption = value; }
        }

        /// <summary>
        /// The attribute only informs designers and serializers; the field itself starts as false.
        /// When true, heights, colors, fonts, alternating colors and alignment are read from visual
        /// elements.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ExportVisualSettings
        {
            set { this.exportVisualSettings = value; }
        }

        public int TableBorderThickness
        {
            // Copied onto the table element's BorderThickness before anything is written.
            set { this.borderThickness = value; }
        }

        /// <summary>
        /// Multiplies column widths, row heights and font sizes; defaults to 1.
        /// </summary>
        public float Scale
        {
            set { this.scale = value; }
        }

        /// <summary>
        /// When set, replaces each visual element's own font in the generated font-size, weight,
        /// style and family.
        /// </summary>
        public Font Font
        {
            set { this.font = value; }
        }

        /// <summary>
        /// Represents the Encoding of the exported file
        /// </summary>
        public System.Text.Encoding Encoding
        {
            // Used by GetBytes for every piece written; the constructor sets UTF-8.
            get { return this.encoding; }
            set { this.encoding = value; }
        }

        /// <summary>
        /// Defaults to true; when false, image column cells fall through to the plain value branch
        /// in CreateCellElement.
        /// </summary>
        public bool ExportImages
        {
            get { return this.exportImages; }
            set { this.exportImages = value; }
        }

        /// <summary>
        /// When true, each exported image takes its column's width and keeps its aspect ratio.
        /// </summary>
        public bool ScaleImages
        {
            get { return this.scaleImages; }
            set { this.scaleImages = value; }
        }
        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// The style collection of the Base cell element.
        /// All cells style information which is similar to this collection 
        /// is removed in order to save space in the HTML file.
        /// </summary>
        private StyleValuesCollection baseStyleCollection;

        /// <summary>
        /// The base cell element.
        /// </summary>
        private GridCellElement baseCellElement;

        /// <summary>
        /// Both hidden options default to DoNotExport, so hidden rows and columns are omitted
        /// unless a caller changes them.
        /// </summary>
        private HiddenOption hiddenColumnOption = HiddenOption.DoNotExport;
        private HiddenOption hiddenRowOption = HiddenOption.DoNotExport;

        private SummariesOption summariesExportOption;
        private PagingExportOption pagingExportOption;
        private ChildViewExportMode childViewExportMode;

        private bool autoSizeColumns;
        private bool exportHierarchy;
        private bool exportVisualSettings;

        /// <summary>
        /// The radGridView that is to be expoted
        /// </summary>
        private RadGridView radGridView;

        private string tableCaption;
        /// <summary>
        /// The default extension, used when FileExtension is never set.
        /// </summary>
        private string fileExtension = "htm";
        private int borderThickness;
        private float scale = 1.0f;
        private Font font;
        private Encoding encoding;

        private bool exportImages = true;
        private bool scaleImages;
        
        private int fitWidthSize;

        /// <summary>
        /// Assigned from the grid's table element at the start of CreateHtmlTableElement and used
        /// by CreateRowElement to get and release pooled row and cell elements.
        /// </summary>
        private RowElementProvider rowProvider;
        private CellElementProvider cellProvider;
        /// <summary>
        /// Set only when RunExport has to marshal to the UI thread; while it is true, the row loop
        /// pumps window messages on every row.
        /// </summary>
        private bool application_doEvents = false;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor accepting one parameter, representing the RadGridView 
        /// that is to be exported.
        /// </summary>
        /// <param name="gridToExport"></param>
        public ExportToHTML(RadGridView gridToExport)
        {
            // UTF-8 is the default, so files are encoded that way unless Encoding is changed.
            this.radGridView = gridToExport;
            this.encoding = System.Text.Encoding.UTF8;
        }
        #endregion

		#region Events

        /// <summary>
        /// Raised once per hierarchy row that has child views, only in SelectViewToExport mode; the
        /// handler's ActiveViewIndex picks the view that is then exported.
        /// </summary>
        public event ChildViewExportingEventHandler ChildViewExporting;
        protected virtual void OnChildViewExporting(ChildViewExportingEventArgs e)
        {
            if (this.ChildViewExporting != null)
            {
                this.ChildViewExporting(this, e);
            }
        }

        /// <summary>
        /// Raised for every exported cell after its value and styles are set and before HTML
        /// escaping, so a handler can change the cell element, and its text is still escaped
        /// afterwards.
        /// </summary>
        public event Telerik.WinControls.UI.Export.HTML.HTMLCellFormattingEventHandler HTMLCellFormatting;
        protected virtual void OnHTMLCellFormatting(Telerik.WinControls.UI.Export.HTML.HTMLCellFormattingEventArgs e)
        {
            if (this.HTMLCellFormatting != null)
            {
                this.HTMLCellFormatting(this, e);
            }
        }

        /// <summary>
        /// Raised once per export, before the file is opened, with the caption element of the
        /// table.
        /// </summary>
        public event Telerik.WinControls.UI.Export.HTML.HTMLTableCaptionFormattingEventHandler HTMLTableCaptionFormatting;
        protected virtual void OnHTMLTableCaptionFormatting(Telerik.WinControls.UI.Export.HTML.HTMLTableCaptionFormattingEventArgs e)
        {
            if (this.HTMLTableCaptionFormatting != null)
            {
                this.HTMLTableCaptionFormatting(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Exports the grid to fileName after replacing its extension with FileExtension. The file
        /// is created or overwritten, and the export runs synchronously on the grid's UI thread in
        /// both branches.
        /// </summary>
        public void RunExport(string fileName)
        {
            // Control.Invoke blocks the caller until RunExportCall finishes on the UI thread; the
            // flag makes the row loop pump messages there.
            if (this.radGridView.InvokeRequired)
            {
                this.application_doEvents = true;
                this.radGridView.Invoke(new RunExportCallback(this.RunExportCall), new object[] { fileName });
            }
            else
            {
                this.RunExportCall(fileName);
            }
        }

        /// <summary>
        /// Performs the export on the UI thread. Everything changed before the try block (suspended
        /// events, cleared current row, suspended layout, disabled paging) is undone in the finally
        /// block, even when writing fails.
        /// </summary>
        private void RunExportCall(string fileName)
        {
            // Suspending validation and selection events keeps the temporary row and cell elements
            // and the cleared current row from raising user handlers during the export.
            EventDispatcher eventDispatcher = this.radGridView.MasterTemplate.EventDispatcher;
            eventDispatcher.SuspendEvent(EventDispatcher.CellValidating);
            eventDispatcher.SuspendEvent(EventDispatcher.CellValidated);
            eventDispatcher.SuspendEvent(EventDispatcher.RowValidating);
            eventDispatcher.SuspendEvent(EventDispatcher.RowValidated);
            eventDispatcher.SuspendEvent(EventDispatcher.SelectionChanging);
            eventDispatcher.SuspendEvent(EventDispatcher.SelectionChanged);

            // Current row, scroll positions, paging and page index are captured here so the
            // finally block can put the grid back where the user left it.
            GridViewRowInfo currentRow = this.radGridView.CurrentRow;
            int currentVScrollValue = this.radGridView.TableElement.VScrollBar.Value;
            int currentHScrollValue = this.radGridView.TableElement.HScrollBar.Value;
            bool isPagingEnabled = this.radGridView.EnablePaging;
            int currentPage = this.radGridView.MasterTemplate.PageIndex;

            // Clearing the current row keeps its current-row look out of the visual elements used
            // for styling.
            this.radGridView.CurrentRow = null;
            this.radGridView.TableElement.SuspendLayout();

            // Paging is turned off only for AllPages; with other options the traverser sees just
            // the current page.
            if (this.radGridView.EnablePaging && this.pagingExportOption == PagingExportOption.AllPages)
            {
                this.radGridView.EnablePaging = false;
            }

            try
            {
                // Example: "C:\out\report.xls" with extension "htm" becomes "C:\out\report.htm".
                // GetDirectoryName returns null for a root path, so the empty string keeps Combine
                // working.
                fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName) ?? string.Empty,
                   System.IO.Path.GetFileNameWithoutExtension(fileName) + "." + this.fileExtension);

                // The document element holds the caption, table settings and base style rules
                // written in the head; columns and rows are streamed separately rather than kept
                // inside it.
                HtmlExportElement htmlDocument = new HtmlExportElement(this.tableCaption);

                htmlDocument.Table.BorderThickness = this.borderThickness;

                // The caption event fires before anything is written, so changes a handler makes
                // to the caption element reach the rendered document.
                HTMLTableCaptionFormattingEventArgs tableFormattingEventArgs = new HTMLTableCaptionFormattingEventArgs(htmlDocument.Table.Caption);
                this.OnHTMLTableCaptionFormatting(tableFormattingEventArgs);

                // FileMode.Create truncates an existing file; the 32768-byte buffer batches the
                // many small writes made per column and row.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite, 32768, false))
                {
                    // The base cell supplies the default styles; registering them once in the head
                    // lets each cell omit matching values.
                    this.baseCellElement = Utils.BaseCell.InitializeBaseCell(this.radGridView);

                    if (this.baseCellElement != null)
                    {
                        this.AddBaseStylesToHtmlDocument(htmlDocument);
                    }

                    // The rendered document is written with its last 26 characters cut; the column
                    // and row elements are then streamed after it and FinishHTMLFile appends the
                    // closing table, body and html tags.
                    this.FileWriteElement(fileStream, htmlDocument, 26);

                    // Passing the field by reference lets CreateHtmlTableElement clear it when it
                    // finishes, so a later export on the UI thread does not pump messages.
                    this.CreateHtmlTableElement(htmlDocument.Table, fileStream, ref this.application_doEvents);

                    // Must run last inside the using block so the closing tags land before the
                    // stream is flushed and closed.
                    this.FinishHTMLFile(fileStream, htmlDocument);
                    Telerik.WinControls.Analytics.ControlTraceMonitor.TrackAtomicFeature(this.radGridView, "Export", fileName);
                }
            }
            finally
            {
                try
                {
                    this.radGridView.CurrentRow = currentRow; // CurrentRow may not be set to the radGridView at that instance
                }
                catch (NullReferenceException)
                {
                }
                // Paging is restored only when this run turned it off, and MoveToPage returns to
                // the page the user was on.
                if (isPagingEnabled && this.pagingExportOption == PagingExportOption.AllPages)
                {
                    this.radGridView.EnablePaging = true;
                    this.radGridView.MasterTemplate.MoveToPage(currentPage);
                }
                // Layout resumes before scroll values are restored so the scrollbars reflect the
                // restored content size.
                this.radGridView.TableElement.ResumeLayout(true, true);
                this.radGridView.TableElement.VScrollBar.Value = currentVScrollValue;
                this.radGridView.TableElement.HScrollBar.Value = currentHScrollValue;
                eventDispatcher.ResumeEvent(EventDispatcher.CellValidating);
                eventDispatcher.ResumeEvent(EventDispatcher.CellValidated);
                eventDispatcher.ResumeEvent(EventDispatcher.RowValidating);
                eventDispatcher.ResumeEvent(EventDispatcher.RowValidated);
                eventDispatcher.ResumeEvent(EventDispatcher.SelectionChanging);
                eventDispatcher.ResumeEvent(EventDispatcher.SelectionChanged);
            }
        }

        /// <summary>
        /// Writes the column elements and then every exported row. With a stream, each element is
        /// written as soon as it is built and rows are not added to tableElement; with a null
        /// stream, rows are collected in tableElement.Rows.
        /// </summary>
        private void CreateHtmlTableElement(Telerik.WinControls.UI.Export.HTML.TableElement tableElement, FileStream fileStream, ref bool application_doEvents)
        {
            // Only reached with a null base cell, as on the stream-less path; the base styles then
            // go onto the table element instead of the document head.
            if (this.baseCellElement == null)
            {
                this.baseCellElement = Utils.BaseCell.InitializeBaseCell(this.radGridView);
                if (this.baseCellElement != null)
                {
                    this.AddStylesToHtmlElement(this.baseCellElement, tableElement);
                }
            }

            // Stays 1 unless FitWidthSize is positive, and that value decides below whether widths
            // are written in "mm".
            float allColumnsScale = 1.0f;
            List<GridViewColumn> allColumnList = new List<GridViewColumn>();
            // Starts at column index 0 of the master template; GetAllColumns may append columns of
            // the first child template.
            GetAllColumns(this.radGridView.MasterTemplate, 0, ref allColumnList);
            if (this.fitWidthSize > 0)
            {
                int allColumnsWidth = 0;
                foreach (GridViewDataColumn gridViewDataColumn in allColumnList)
                {
                    allColumnsWidth += gridViewDataColumn.Width;
                }

                // Example: FitWidthSize 200, widths 100 and 300, Scale 1 give 200 / 400 = 0.5, so
                // the first column becomes 100 * 1 * 0.5 = 50 mm. The divisor is a float product,
                // so this is float division.
                allColumnsScale = (this.fitWidthSize / (allColumnsWidth * this.scale));
            }

            // Widths are truncated toward zero after both factors are applied, e.g. 75 * 1.5 * 1 =
            // 112.5 becomes 112.
            foreach (GridViewDataColumn gridViewDataColumn in allColumnList)
            {
                int scaledWidth = gridViewDataColumn.Width;
                scaledWidth = (int)(scaledWidth * this.scale * allColumnsScale);
                ColumnElement columnElement;

                if (this.AutoSizeColumns)
                {
                    columnElement = new ColumnElement(true);
                }
                else if (allColumnsScale != 1.0f)
                {
                    // A fit factor of exactly 1 (the total already matches FitWidthSize at this
                    // Scale) falls through to the plain pixel width below.
                    columnElement = new ColumnElement(scaledWidth, "mm");
                }
                else
                {
                    columnElement = new ColumnElement(scaledWidth);
                }
                tableElement.Columns.Add(columnElement);
                if (fileStream != null)
                {
                    this.FileWriteElement(fileStream, columnElement, 0);
                }
            }

            // These providers are kept in fields because CreateRowElement reuses them for every
            // row.
            this.rowProvider = (RowElementProvider)this.radGridView.TableElement.RowElementProvider;
            this.cellProvider = (CellElementProvider)this.radGridView.TableElement.CellElementProvider;

            ///suspend laying out when child objects/children are added.
            this.radGridView.TableElement.SuspendLayout();

            try
            {                
                // The traverser walks the master view row by row and, when ProcessHierarchy is
                // set, into child rows as well.
                ExportGridTraverser traverser = new ExportGridTraverser(this.radGridView.MasterView);
                traverser.ProcessHierarchy = this.exportHierarchy;

                while (traverser.MoveNext())
                {
                    // Reads the field, not the ref parameter; pumping messages keeps the UI
                    // responsive when the export was started from another thread.
                    if (this.application_doEvents) Application.DoEvents();
                    GridViewRowInfo rowInfo = traverser.Current;

                    // The active view is changed before the row is exported so the traverser
                    // continues into the selected child view. Modes other than the two handled
                    // keep the view that is already active.
                    if (rowInfo is GridViewHierarchyRowInfo &&
                        ((GridViewHierarchyRowInfo)rowInfo).Views.Count > 0)
                    {
                        GridViewHierarchyRowInfo hierarchyRow = (GridViewHierarchyRowInfo)rowInfo;
                        switch (this.ChildViewExportMode)
                        {
                            case ChildViewExportMode.ExportFirstView:
                                hierarchyRow.ActiveView = hierarchyRow.Views[0];
                                break;
                            case ChildViewExportMode.SelectViewToExport:
                                // The event starts from the current active view's index; the
                                // handler's returned index is used directly to pick from Views.
                                ChildViewExportingEventArgs e = new ChildViewExportingEventArgs(hierarchyRow.Views.IndexOf(hierarchyRow.ActiveView), hierarchyRow);
                                this.OnChildViewExporting(e);
                                hierarchyRow.ActiveView = hierarchyRow.Views[e.ActiveViewIndex];
                                break;
                        }
                    }

                    // Only header, data, hierarchy, group and allowed summary rows are exported;
                    // all other row kinds the traverser yields are skipped.
                    if (rowInfo is GridViewTableHeaderRowInfo || rowInfo is GridViewDataRowInfo
                        || rowInfo is GridViewHierarchyRowInfo
                        || rowInfo is GridViewGroupRowInfo
                        || (rowInfo is GridViewSummaryRowInfo && this.summariesExportOption != SummariesOption.DoNotExport))
                    {
                        if (rowInfo is GridViewSummaryRowInfo)
                        {
                            SystemRowPosition summaryPosition = ((GridViewSummaryRowInfo)rowInfo).RowPosition;

                            // Example: with ExportOnlyTop, a summary row positioned at Bottom is
                            // skipped, while a Top one goes on to the visibility check.
                            if ((this.summariesExportOption == SummariesOption.ExportOnlyTop &&
                                summaryPosition == SystemRowPosition.Bottom) ||
                                (this.summariesExportOption == SummariesOption.ExportOnlyBottom &&
                                summaryPosition == SystemRowPosition.Top))
                            {
                                continue;
                            }
                        }

                        // A hidden row is exported for every hidden option except DoNotExport;
                        // ExportAsHidden later adds a collapsed visibility style to it.
                        if (rowInfo.IsVisible || this.hiddenRowOption != HiddenOption.DoNotExport)
                        {
                            RowElement htmlRowElement = this.CreateRowElement(rowInfo);
                            if (fileStream != null)
                            {
                                this.FileWriteElement(fileStream, htmlRowElement, 0);
                            }
                            else
                            {
                                tableElement.Rows.Add(htmlRowElement);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Clears the variable passed by reference; on the RunExportCall path that is the
                // application_doEvents field itself.
                application_doEvents = false;
                //resume the layout once the child objects have been added.
                this.radGridView.TableElement.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Collects the columns that get a column element: those of the given template, then those
        /// of its first child template only, recursively. A column is taken when it is visible or
        /// hidden columns are exported, and it is not a grouped column hidden by the template.
        /// </summary>
        private void GetAllColumns(GridViewTemplate template, int startFormColumnIndex, ref List<GridViewColumn> allColumnList) 
        {
            int startColumnIndex = startFormColumnIndex;
            foreach (GridViewColumn gridViewColumn in template.Columns) 
            {
                // startColumnIndex rises with each column taken, so child template columns are
                // taken only from that index on. Example: if three master columns are taken, child
                // columns with Index 0 to 2 are skipped and those from Index 3 are taken.
                if (startColumnIndex <= gridViewColumn.Index &&
                    (this.hiddenColumnOption != HiddenOption.DoNotExport || gridViewColumn.IsVisible) &&
                    (template.ShowGroupedColumns || !gridViewColumn.IsGrouped)) 
                {
                    startColumnIndex++;
                    allColumnList.Add(gridViewColumn);
                }
            }

            if (template.Templates.Count > 0)
            {
                this.GetAllColumns(template.Templates[0], startColumnIndex, ref allColumnList);
            }
        }

        /// <summary>
        /// Builds the table in memory without a file: with a null stream every row is added to
        /// tableElement.Rows.
        /// </summary>
        internal void CreateHtmlTableElement(Telerik.WinControls.UI.Export.HTML.TableElement tableElement, ref bool application_doEvents)
        {
            this.CreateHtmlTableElement(tableElement, null, ref application_doEvents);
        }

        /// <summary>
        /// Splits summary rows by traversal order: those met before the first data row go to the
        /// top list and all later ones to the bottom list.
        /// </summary>
        private void FindSummaryRows(out List<GridViewSummaryRowInfo> topSummaryList, out List<GridViewSummaryRowInfo> bottomSummaryList)
        {
            topSummaryList = new List<GridViewSummaryRowInfo>();
            bottomSummaryList = new List<GridViewSummaryRowInfo>();

            GridTraverser traverser = new GridTraverser(this.radGridView.MasterView);
            bool checkIsTop = true;
            foreach (GridViewRowInfo rowInfo in traverser)
            {
                if (rowInfo is GridViewSummaryRowInfo)
                {
                    if (checkIsTop)
                    {
                        topSummaryList.Add(rowInfo as GridViewSummaryRowInfo);
                    }
                    else
                    {
                        bottomSummaryList.Add(rowInfo as GridViewSummaryRowInfo);
                    }
                }
                else if (rowInfo is GridViewDataRowInfo)
                {
                    checkIsTop = false;
                }
            }
        }

        /// <summary>
        /// Builds the master view's table header row, adds it to the table and writes it to the
        /// stream.
        /// </summary>
        private void AddHeaderRow(Telerik.WinControls.UI.Export.HTML.TableElement htmlTableElement, System.IO.FileStream fileStream)
        {
            Telerik.WinControls.UI.Export.HTML.RowElement htmlHeaderRow = this.AddHeaderRow(htmlTableElement);
            this.FileWriteElement(fileStream, htmlHeaderRow, 0);
        }

        /// <summary>
        /// Builds the header row from the master view's TableHeaderRow, adds it to the table and
        /// returns it for the caller to write.
        /// </summary>
        private RowElement AddHeaderRow(Telerik.WinControls.UI.Export.HTML.TableElement htmlTableElement)
        {
            GridViewRowInfo headerRow = this.radGridView.MasterView.TableHeaderRow;
            Telerik.WinControls.UI.Export.HTML.RowElement htmlHeaderRow = this.CreateRowElement(headerRow);
            htmlTableElement.Rows.Add(htmlHeaderRow);
            return htmlHeaderRow;
        }

        /// <summary>
        /// Turns one grid row into an HTML row: optional indent cells, row height and alternating
        /// color, hidden style, then a single spanning cell for group rows or one cell per exported
        /// column for other rows.
        /// </summary>
        private Telerik.WinControls.UI.Export.HTML.RowElement CreateRowElement(GridViewRowInfo gridViewRowInfo)
        {
            Telerik.WinControls.UI.Export.HTML.RowElement renderedRowElement = new Telerik.WinControls.UI.Export.HTML.RowElement();
            // Each indent cell is an empty cell, so nested rows are shifted right by the number of
            // cells GetRowExportIndent returns.
            if (this.exportHierarchy)
            {
                int indent = Utils.GetRowExportIndent(gridViewRowInfo);
                for (int i = 0; i < indent; i++)
                {
                    renderedRowElement.Cells.Add(new Telerik.WinControls.UI.Export.HTML.CellElement());
                }
            }

            // Stays empty unless the row gets an alternating color; ApplyBaseCellFormatting reuses
            // it to keep the row's background.
            Color alternatingColor = Color.Empty;
            if (this.exportVisualSettings)
            {
                int rowHeight = (int)Utils.GetRowHeight(this.radGridView, this.rowProvider, this.cellProvider, gridViewRowInfo);
                this.SetHtmlRowElementHeight(renderedRowElement, rowHeight);

                // Alternating color is applied only to odd rows and only while the grid has no
                // grouping.
                if (this.radGridView.EnableAlternatingRowColor && gridViewRowInfo.IsOdd)
                {
                    if (this.radGridView.Groups.Count == 0)
                    {
                        alternatingColor = this.radGridView.TableElement.AlternatingRowColor;
                        string alternatingColorHex = Utils.ColorToHex(alternatingColor);
                        renderedRowElement.Styles.Add("background-color", alternatingColorHex);
                    }
                }
            }

            // Only ExportAsHidden marks a hidden row; under other options that still export hidden
            // rows it is written like a visible one.
            if (!gridViewRowInfo.IsVisible && this.hiddenRowOption == HiddenOption.ExportAsHidden)
            {
                //HIDE ROW 
                renderedRowElement.Styles.Add("visibility", "collapse");
            }

            // A row without cells returns here with only its indent, height and row styles.
            if (gridViewRowInfo.Cells.Count == 0)
            {
                return renderedRowElement;
            }

            // The row index is read only when a cell formatting handler is attached; otherwise the
            // event args carry 0.
            int rowIndex = 0;
            if (this.HTMLCellFormatting != null)
            {
                rowIndex = gridViewRowInfo.Index;
            }

            // Group rows need a real group header element because their text comes from its
            // content cell rather than from a cell value.
            if (gridViewRowInfo is GridViewGroupRowInfo)
            {
                // The temporary element is added to the table element before Initialize and
                // UpdateInfo so it can compute its text and styles there; it is released at the
                // end of this branch.
                RadElement radElement = this.rowProvider.CreateElement(gridViewRowInfo, null);
                GridGroupHeaderRowElement groupRowElement = (GridGroupHeaderRowElement)radElement;
                groupRowElement.InitializeRowView(this.radGridView.TableElement);
                this.radGridView.TableElement.Children.Add(groupRowElement);
                
                groupRowElement.Initialize(gridViewRowInfo);
                groupRowElement.UpdateInfo();

                Telerik.WinControls.UI.Export.HTML.CellElement cellElement = new Telerik.WinControls.UI.Export.HTML.CellElement();
                // Example: a row with 5 cells in a template with 2 group descriptors gets one cell
                // spanning 3 columns.
                cellElement.Colspan = gridViewRowInfo.Cells.Count - gridViewRowInfo.ViewTemplate.GroupDescriptors.Count;
                cellElement.Value = groupRowElement.ContentCell.Text;

                if (this.exportVisualSettings)
                {
                    Telerik.WinControls.UI.Export.HTML.StyleValuesCollection styleValues = this.CreateStyleValuesCollection(groupRowElement.ContentCell);
                    cellElement.SetStyles(styleValues);
                }

                // The group cell is reported as column 0, with the group header text as its value.
                Telerik.WinControls.UI.Export.HTML.HTMLCellFormattingEventArgs cellFormattingEventArgs = new Telerik.WinControls.UI.Export.HTML.HTMLCellFormattingEventArgs(
                    rowIndex, 0, gridViewRowInfo.GetType(), gridViewRowInfo.Cells[0], cellElement, groupRowElement.ContentCell.Text);

                this.OnHTMLCellFormatting(cellFormattingEventArgs);

                // Escaping follows the event so text a handler sets is escaped too.
                this.EscapeSpecialChars(cellElement);

                renderedRowElement.Cells.Add(cellElement);

                Utils.ReleaseRowElement(radGridView, this.rowProvider, groupRowElement);
            }
            else
            {
                // With visual settings off, this list stays empty and is never indexed, since
                // every read of it is guarded by exportVisualSettings.
                List<GridCellElement> rowElementCells = new List<GridCellElement>();

                GridRowElement gridRowElement = null;
                // One pooled cell element is created per template column so rowElementCells[i]
                // lines up with gridViewRowInfo.Cells[i]; each is released once its cell is
                // handled or skipped.
                if (this.exportVisualSettings)
                {
                    gridRowElement = (GridRowElement)this.rowProvider.GetElement(gridViewRowInfo, null);
                    gridRowElement.InitializeRowView(this.radGridView.TableElement);
                    this.radGridView.TableElement.Children.Add(gridRowElement);
                    gridRowElement.Initialize(gridViewRowInfo);
                    gridRowElement.SuspendLayout();
                    for (int i = 0; i < gridRowElement.RowInfo.Cells.Count; i++)
                    {
                        GridCellElement radElement = (GridCellElement)this.cellProvider.GetElement(gridRowElement.RowInfo.ViewTemplate.Columns[i], gridRowElement);
                        radElement.Initialize(gridRowElement.RowInfo.ViewTemplate.Columns[i], gridRowElement);
                        gridRowElement.Children.Add(radElement);
                        rowElementCells.Add(radElement);
                    }
                }

                for (int gridCellIndex = 0; gridCellIndex < gridViewRowInfo.Cells.Count; gridCellIndex++)
                {
                    // A cell is skipped when its column is hidden and hidden columns are not
                    // exported, or when its column is grouped and the template hides grouped
                    // columns; this mirrors the column filter in GetAllColumns.
                    if ((!gridViewRowInfo.Cells[gridCellIndex].ColumnInfo.IsVisible &&
                        this.hiddenColumnOption == HiddenOption.DoNotExport) ||
                        (gridViewRowInfo.Cells[gridCellIndex].ColumnInfo.IsGrouped &&
                        !gridViewRowInfo.ViewTemplate.ShowGroupedColumns))
                    {
                        // Skipped cells still release their visual element so the pool gets it
                        // back.
                        if (this.exportVisualSettings)
                        {
                            Utils.ReleaseCellElement(this.cellProvider, gridRowElement, rowElementCells[gridCellIndex]);
                        }
                        continue;
                    }

                    // Value comes from CreateCellElement; the styles below are only added to it.
                    Telerik.WinControls.UI.Export.HTML.CellElement cellElement = this.CreateCellElement(gridViewRowInfo.Cells[gridCellIndex]);

                    if (this.exportVisualSettings)
                    {
                        StyleValuesCollection styleValues = this.CreateStyleValuesCollection(rowElementCells[gridCellIndex]);

                        // A collection Equal to the base styles adds nothing, because the head's
                        // "tr" rule already covers it.
                        if (!styleValues.Equals(this.baseStyleCollection))
                        {
                            foreach (DictionaryEntry style in styleValues)
                            {
                                // A style is dropped when the row already has the same value for
                                // the key, or when the row lacks the key and the base collection
                                // has the same value. Example: base color #000000, cell color
                                // #000000 and background #FFFF00 give only the background style.
                                bool addStyle = true;
                                if (renderedRowElement.Styles.Contains((string)style.Key))
                                {
                                    if (renderedRowElement.Styles[(string)style.Key] == (string)style.Value)
                                    {
                                        addStyle = false;
                                    }
                                }
                                else
                                {
                                    if (this.baseStyleCollection != null && this.baseStyleCollection.Contains((string)style.Key))
                                    {
                                        if (this.baseStyleCollection[(string)style.Key] == (string)style.Value)
                                        {
                                            addStyle = false;
                                        }
                                    }
                                }

                                if (addStyle)
                                {
                                    ((IDictionary)cellElement.Styles).Add(style.Key, style.Value);
                                }
                            }
                        }

                        // Alignment comes from the visual cell even when no style differs.
                        cellElement.Alignment = rowElementCells[gridCellIndex].TextAlignment;

                        // The visual cell is released as soon as its styles and alignment have
                        // been read.
                        Utils.ReleaseCellElement(this.cellProvider, gridRowElement, rowElementCells[gridCellIndex]);
                    }

                    // Only ExportAsHidden reaches here with a hidden column; the cell is written
                    // with a collapsed visibility style.
                    if (!gridViewRowInfo.Cells[gridCellIndex].ColumnInfo.IsVisible && this.hiddenColumnOption == HiddenOption.ExportAsHidden)
                    {
                        //HIDE CELL 
                        cellElement.Styles.Add("visibility", "collapse");
                    }

                    // The event gets the raw cell value, not the display text put into the cell
                    // element.
                    Telerik.WinControls.UI.Export.HTML.HTMLCellFormattingEventArgs cellFormattingEventArgs = new Telerik.WinControls.UI.Export.HTML.HTMLCellFormattingEventArgs(
                        rowIndex, gridCellIndex, gridViewRowInfo.GetType(), gridViewRowInfo.Cells[gridCellIndex], cellElement, gridViewRowInfo.Cells[gridCellIndex].Value);

                    this.OnHTMLCellFormatting(cellFormattingEventArgs);

                    // Cancelling conditional formatting replaces the cell's styles with the base
                    // cell's styles; this applies only to data rows with visual settings on.
                    if (cellFormattingEventArgs.CancelConditionalFormatting && this.exportVisualSettings && gridViewRowInfo is GridViewDataRowInfo)
                    {
                        this.ApplyBaseCellFormatting(gridCellIndex, cellElement, alternatingColor);
                    }

                    // Escaping comes after the event and the base formatting, so every text change
                    // is escaped.
                    this.EscapeSpecialChars(cellElement);

                    renderedRowElement.Cells.Add(cellElement);

                }

                // The row element is released after all its cells, returning it to the row
                // provider.
                if (this.exportVisualSettings)
                {
                    Utils.ReleaseRowElement(this.radGridView, this.rowProvider, gridRowElement);
                }
            }

            return renderedRowElement;
        }

        /// <summary>
        /// Virtual so subclasses can change how cell text is escaped. Image cells turn
        /// EscapeHTMLChars off before this is called.
        /// </summary>
        protected virtual void EscapeSpecialChars(Telerik.WinControls.UI.Export.HTML.CellElement htmlCellElement)
        {
            Telerik.WinControls.UI.Export.HTML.CellElement.EscapeSpecialHTMLChars(htmlCellElement);
        }

        /// <summary>
        /// Adds a pixel height scaled by Scale and truncated. Example: height 20 and Scale 1.5 give
        /// "30px". Zero or negative heights and scales add nothing.
        /// </summary>
        private void SetHtmlRowElementHeight(Telerik.WinControls.UI.Export.HTML.RowElement htmlRowElement, int height)
        {
            if (height > 0 && this.scale > 0)
            {
                htmlRowElement.Styles.Add("height", string.Format("{0}px", (int)(height * this.scale)));
            }
        }

        /// <summary>
        /// Chooses the cell text by row and column kind: header text, summary text, combo lookup
        /// value, an inline image tag or the raw value; a null result becomes an empty string.
        /// </summary>
        private Telerik.WinControls.UI.Export.HTML.CellElement CreateCellElement(GridViewCellInfo gridCell)
        {
            Telerik.WinControls.UI.Export.HTML.CellElement cellElement = new Telerik.WinControls.UI.Export.HTML.CellElement();
            object value = null;

            // Header and summary rows use their own text sources and never read the cell value.
            if (gridCell.RowInfo is GridViewTableHeaderRowInfo)
            {
                value = gridCell.ColumnInfo.HeaderText;
            }
            else if (gridCell.RowInfo is GridViewSummaryRowInfo)
            {
                value = ((GridViewSummaryRowInfo)gridCell.RowInfo).GetSummary(gridCell.ColumnInfo as GridViewDataColumn);
            }
            else if (gridCell.Value != null)
            { //data and group row
                // A combo column with a DisplayMember shows the looked-up display value instead of
                // the stored key.
                if (gridCell.ColumnInfo is GridViewComboBoxColumn &&
                    ((GridViewComboBoxColumn)gridCell.ColumnInfo).DisplayMember != null)
                {
                    value = ((GridViewComboBoxColumn)gridCell.ColumnInfo).GetLookupValue(gridCell.Value);
                }
                else if (gridCell.ColumnInfo is GridViewImageColumn
                    && this.ExportImages)
                {
                    // The value will be an HTML img tag, so escaping is turned off to keep the
                    // markup intact.
                    cellElement.EscapeHTMLChars = false;

                    Image image = null;
                    object temp = null;
                    // RadDataConverter turns the cell value into an Image, and ImageConverter then
                    // gives its encoded bytes for the base64 data URI.
                    RadDataConverter.Instance.TryFormat(gridCell.Value, typeof(Image), gridCell.ColumnInfo as GridViewImageColumn, out temp);
                    image = temp as Image;
                    ImageConverter imageConverter = new ImageConverter();
                    byte[] bytes = (byte[])imageConverter.ConvertTo(image, typeof(byte[]));

                    Size imageSize = image.Size;
                    // Example: a 200x100 image in a 50-pixel column becomes 50x25, since the
                    // height is scaled by the same ratio as the width.
                    if (this.ScaleImages)
                    {
                        imageSize.Width = gridCell.ColumnInfo.Width;
                        imageSize.Height = (int)(imageSize.Height * imageSize.Width / (double)image.Width);
                    }
                    // The image bytes are embedded in the page as base64, so the file needs no
                    // separate image files.
                    value = "<img width=\"" + imageSize.Width + "\" height=\"" + imageSize.Height + "\" src=\"data:image/jpeg;base64," + Convert.ToBase64String(bytes) + "\" />";
                }
                else if (!(gridCell.RowInfo is GridViewTableHeaderRowInfo))
                {
                    value = gridCell.Value;
                }
            }

            // Null values, including summaries and header texts that return null, become empty
            // cells instead of failing on ToString.
            if (value == null)
            {
                value = string.Empty;
            }

            cellElement.Value = value.ToString();

            return cellElement;
        }

        /// <summary>
        /// Applies the master column's conditional formatting objects whose Evaluate matches this
        /// row: row colors and alignment to the row element, cell colors and alignment to the cell
        /// element. Returns true when a matching format set a row alignment other than MiddleLeft.
        /// </summary>
        private bool ApplyConditionalFormat(GridViewRowInfo gridViewRowInfo, int colIndex, ref Telerik.WinControls.UI.Export.HTML.RowElement htmlRowElement, ref Telerik.WinControls.UI.Export.HTML.CellElement htmlCellElement)
        {
            bool affectRow = false;
            // Formats are taken from the master grid's column at colIndex, so colIndex is a master
            // column index.
            foreach (BaseFormattingObject format in this.radGridView.Columns[colIndex].ConditionalFormattingObjectList)
            {
                if (format.Evaluate(gridViewRowInfo, this.radGridView.Columns[colIndex]))
                {
                    // Row colors are added only when they are neither Transparent nor Empty.
                    if (format.ApplyToRow)
                    {
                        if (format.RowForeColor != Color.Transparent)
                        {
                            if (!format.RowForeColor.IsEmpty)
                            {
                                htmlRowElement.Styles.Add("color", Utils.ColorToHex(format.RowForeColor));
                            }
                        }

                        if (format.RowBackColor != Color.Transparent)
                        {
                            if (!format.RowBackColor.IsEmpty)
                            {
                                htmlRowElement.Styles.Add("background-color", Utils.ColorToHex(format.RowBackColor));
                            }
                        }

                        // MiddleLeft counts as no row alignment; any other value forces the row's
                        // alignment and makes the method return true.
                        if (format.RowTextAlignment != ContentAlignment.MiddleLeft)
                        {
                            htmlRowElement.AlwaysApplyAlign = true;
                            htmlRowElement.Alignment = format.RowTextAlignment;
                            affectRow = true;
                        }

                        // Cells already in the row lose their forced alignment so the row
                        // alignment can apply to them.
                        foreach (Telerik.WinControls.UI.Export.HTML.CellElement cellElement in htmlRowElement.Cells)
                        {
                            cellElement.AlwaysApplyAlign = false;
                            cellElement.Alignment = ContentAlignment.MiddleLeft;
                        }
                    }

                    // Without its own cell color, the cell gets the base cell's fore color rather
                    // than no color.
                    if (!format.CellForeColor.IsEmpty && format.CellForeColor != Color.Transparent)
                    {
                        htmlCellElement.Styles.Add("color", Utils.ColorToHex(format.CellForeColor));
                    }
                    else
                    {
                        htmlCellElement.Styles.Add("color", Utils.ColorToHex(this.baseCellElement.ForeColor));
                    }

                    // The cell background is added only when the format sets a color that is
                    // neither Empty nor Transparent.
                    if (!format.CellBackColor.IsEmpty && format.CellBackColor != Color.Transparent)
                    {
                        htmlCellElement.Styles.Add("background-color", Utils.ColorToHex(format.CellBackColor));
                    }

                    // Every matching format forces the cell alignment to its TextAlignment.
                    htmlCellElement.AlwaysApplyAlign = true;
                    htmlCellElement.Alignment = format.TextAlignment;
                }
            }

            return affectRow;
        }

        /// <summary>
        /// Resets an HTML cell to the base cell's styles, keeping the row's alternating background
        /// when there is one, and takes alignment from the master column at gridColumnIndex.
        /// </summary>
        private void ApplyBaseCellFormatting(int gridColumnIndex, Telerik.WinControls.UI.Export.HTML.CellElement htmlCellElement, Color alternatingColor)
        {
            // Clearing first removes every style added earlier, including those added by the cell
            // formatting handler.
            htmlCellElement.Styles.Clear();

            Telerik.WinControls.UI.Export.HTML.StyleValuesCollection styleValues = this.CreateStyleValuesCollection(this.baseCellElement);
            htmlCellElement.SetStyles(styleValues);

            // The alternating color replaces the base background so striped rows keep their
            // stripe.
            if (alternatingColor != Color.Empty)
            {
                htmlCellElement.Styles["background-color"] = Utils.ColorToHex(alternatingColor);
            }

            htmlCellElement.AlwaysApplyAlign = false;
            htmlCellElement.Alignment = this.radGridView.Columns[gridColumnIndex].TextAlignment;
        }

        /// <summary>
        /// Builds and adds each summary row to the table, also writing it when a stream is given.
        /// Nothing is added while the grid has groups.
        /// </summary>
        private void AddSummaryRows(GridViewSummaryRowInfo[] gridSummaryRows, System.IO.FileStream fileStream, Telerik.WinControls.UI.Export.HTML.TableElement htmlTableElement)
        {
            //temporally disable the exporting of summaries when grouping is aplied
            if (this.radGridView.Groups.Count > 0)
            {
                return;
            }

            foreach (GridViewSummaryRowInfo summaryRow in gridSummaryRows)
            {
                Telerik.WinControls.UI.Export.HTML.RowElement htmlSummaryRow = this.CreateRowElement(summaryRow);
                htmlTableElement.Rows.Add(htmlSummaryRow);

                if (fileStream != null)
                {
                    this.FileWriteElement(fileStream, htmlSummaryRow, 0);
                }
            }
        }

        /// <summary>
        /// Copies a visual element's text alignment onto an HTML cell or row, then its color, font
        /// and background styles onto any HTML element.
        /// </summary>
        private void AddStylesToHtmlElement(LightVisualElement gridVisualElement, Telerik.WinControls.UI.Export.HTML.IElement htmlElement)
        {
            if (htmlElement is Telerik.WinControls.UI.Export.HTML.CellElement)
            {
                ((Telerik.WinControls.UI.Export.HTML.CellElement)htmlElement).Alignment = gridVisualElement.TextAlignment;
            }
            else if (htmlElement is Telerik.WinControls.UI.Export.HTML.RowElement)
            {
                ((Telerik.WinControls.UI.Export.HTML.RowElement)htmlElement).Alignment = gridVisualElement.TextAlignment;
            }

            // Other element kinds skip the alignment step but still receive the styles.
            Telerik.WinControls.UI.Export.HTML.StyleValuesCollection collection = this.CreateStyleValuesCollection(gridVisualElement);
            htmlElement.SetStyles(collection);
        }

        /// <summary>
        /// Styles a header HTML element from the visual header cell of the given column, or failing
        /// that from the nearest existing header cell, or failing that from the grid's table
        /// element.
        /// </summary>
        private void AddStylesToHtmlHeaderElement(GridViewTableHeaderRowInfo gridViewRowInfo, int cellIndex, Telerik.WinControls.UI.Export.HTML.IElement htmlElement)
        {
            // GetCellElement returns null for a cell that has no visual element at the moment,
            // which leads to the neighbour search.
            GridCellElement neighbourGridCellElement = this.radGridView.TableElement.GetCellElement(gridViewRowInfo, this.radGridView.Columns[cellIndex]);
            if (neighbourGridCellElement != null)
            {
                this.AddStylesToHtmlElement(neighbourGridCellElement, htmlElement);
                return;
            }

            List<RadElement> gridElementsList = new List<RadElement>();
            int i;
            // The list keeps one entry per cell, null ones included, so positions match column
            // indexes for the search.
            for (i = 0; i < gridViewRowInfo.Cells.Count; i++)
            {
                neighbourGridCellElement = this.radGridView.TableElement.GetCellElement(gridViewRowInfo, this.radGridView.Columns[i]);
                gridElementsList.Add(neighbourGridCellElement);
            }

            // The search throws when it finds no non-null neighbour, so the table element fallback
            // is reached only when it returns something that is not a GridCellElement.
            neighbourGridCellElement = this.SearchForNeighbourElement(gridElementsList, cellIndex) as GridCellElement;
            if (neighbourGridCellElement != null)
            {
                this.AddStylesToHtmlElement(neighbourGridCellElement, htmlElement);
                return;
            }

            // The table element is the last fallback for header styles.
            this.AddStylesToHtmlElement(this.radGridView.TableElement, htmlElement);
        }

        /// <summary>
        /// Builds a temporary visual row and cell for one column of a row, reads its styles and
        /// releases both; layout stays suspended while the elements exist.
        /// </summary>
        private Telerik.WinControls.UI.Export.HTML.StyleValuesCollection CreateStyleValuesCollection(GridViewRowInfo gridRowInfo, int colIndex)
        {
            RowElementProvider rProvider = (RowElementProvider)this.radGridView.TableElement.RowElementProvider;
            CellElementProvider cProvider = (CellElementProvider)this.radGridView.TableElement.CellElementProvider;

            this.radGridView.TableElement.SuspendLayout();
            try
            {
                GridRowElement gElement = (GridRowElement)rProvider.GetElement(gridRowInfo, null);
                gElement.InitializeRowView(this.radGridView.TableElement);
                this.radGridView.TableElement.Children.Add(gElement);
                // We have to call initialize method after  that the row is added
                // to the grid in order to visualize itself properly
                gElement.Initialize(gridRowInfo);
                gElement.SuspendLayout();
                // Only the cell for colIndex is created, not the whole row's cells.
                GridCellElement gCell = (GridCellElement)cProvider.GetElement(gridRowInfo.ViewTemplate.Columns[colIndex], gElement);
                gCell.Initialize(gridRowInfo.ViewTemplate.Columns[colIndex], gElement);
                gElement.Children.Add(gCell);

                StyleValuesCollection style = this.CreateStyleValuesCollection(gCell);

                // Release goes through the rowProvider and cellProvider fields, which
                // CreateHtmlTableElement assigns.
                Utils.ReleaseCellElement(this.cellProvider, gElement, gCell);
                Utils.ReleaseRowElement(this.radGridView, this.rowProvider, gElement);
                return style;
            }
            finally
            {
                this.radGridView.TableElement.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Turns a visual element into CSS values: fore color, scaled font size, bold, italic, font
        /// family and back color.
        /// </summary>
        private Telerik.WinControls.UI.Export.HTML.StyleValuesCollection CreateStyleValuesCollection(LightVisualElement gridVisualElement)
        {
            Telerik.WinControls.UI.Export.HTML.StyleValuesCollection collection = new Telerik.WinControls.UI.Export.HTML.StyleValuesCollection();

            // The Font option, when set, wins over the element's own font.
            Font exportFont = this.font == null ? gridVisualElement.Font : this.font;

            collection.Add("color", Utils.ColorToHex(gridVisualElement.ForeColor));
            float size = exportFont.Size;
            // The invariant culture keeps a dot as decimal separator. Example: a 9 pt font at
            // Scale 1.5 gives "13.5pt".
            collection.Add("font-size", string.Format("{0}pt", Convert.ToString(size * this.scale, CultureInfo.InvariantCulture)));
            if (exportFont.Bold)
            {
                collection.Add("font-weight", "bold");
            }

            if (exportFont.Italic)
            {
                collection.Add("font-style", "italic");
            }

            collection.Add("font-family", exportFont.Name);
            // The background comes from Utils.GetBackColor rather than BackColor directly.
            collection.Add("background-color", Utils.ColorToHex(Utils.GetBackColor(gridVisualElement)));

            return collection;
        }

        /// <summary>
        /// Stores the base styles that CreateRowElement compares against and registers them under
        /// the "tr" selector in the document head.
        /// </summary>
        private void AddBaseStylesToHtmlDocument(Telerik.WinControls.UI.Export.HTML.HtmlExportElement htmlDocument)
        {
            this.baseStyleCollection = this.CreateStyleValuesCollection(this.baseCellElement);
            // Registering the styles under "tr" lets every row inherit them, so cells only need
            // their differences.
            htmlDocument.BaseStyles.StyleValues.Add("tr", this.baseStyleCollection);
        }

        /// <summary>
        /// Finds the element closest to index, trying index-1, index+1, index-2, index+2 and so on,
        /// starting one step away from index. Example: [a, null, null, d] with index 2 tries
        /// position 1 (null) and then 3, returning d.
        /// </summary>
        private RadElement SearchForNeighbourElement(List<RadElement> radElementList, int index)
        {
            if (index < 0)
            {
                throw new System.ArgumentException("Index cannot be negative!");
            }

            RadElement radElement = null;
            // With a single entry that entry is returned, and an index past the end returns the
            // last entry; a null result from either still throws below.
            if (radElementList.Count == 1)
            {
                radElement = radElementList[0];
            }
            else if (index >= radElementList.Count)
            {
                radElement = radElementList[radElementList.Count - 1];
            }
            else
            {
                // The search stops at the first non-null entry or after checking Count steps on
                // each side.
                int i = 1;
                while (radElement == null && i <= radElementList.Count)
                {
                    int prevIndex = index - i;
                    if (prevIndex >= 0 && prevIndex < radElementList.Count)
                    {
                        radElement = radElementList[prevIndex];
                    }
                    if (radElement == null)
                    {
                        int nextIndex = index + i;
                        if (nextIndex < radElementList.Count)
                        {
                            radElement = radElementList[nextIndex];
                        }
                    }
                    i++;
                }
            }

            // Throws when every inspected entry was null.
            if (radElement == null)
            {
                throw new System.InvalidOperationException("Could not find neighbour element!");
            }

            return radElement;
        }

        /// <summary>
        /// Renders an element into a string, drops cutLastSymbols characters from its end, encodes
        /// it with Encoding and appends it to the stream.
        /// </summary>
        private void FileWriteElement(System.IO.FileStream fileStream, Telerik.WinControls.UI.Export.HTML.ElementBase htmlElement, int cutLastSymbols)
        {
            StringBuilder stringBuilder = new StringBuilder();
            htmlElement.Render(stringBuilder);

            // Cutting zero characters writes the whole rendering; the document head uses a nonzero
            // count.
            string line = stringBuilder.ToString(0, stringBuilder.Length - cutLastSymbols);

            byte[] bytes = this.GetBytes(line);
            fileStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Writes the closing table, body and html tags in the configured encoding; the element
        /// passed in is not rendered again.
        /// </summary>
        private void FinishHTMLFile(System.IO.FileStream fileStream, Telerik.WinControls.UI.Export.HTML.HtmlExportElement htmlElement)
        {
            byte[] bytes = this.GetBytes("</table></body></html>");
            fileStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Encoding.GetBytes writes no byte order mark, so none appears at the start of the file.
        /// </summary>
        private byte[] GetBytes(string s)
        {
            byte[] bytes = this.Encoding.GetBytes(s);
            return bytes;
        }

        /// <summary>
        /// Matches RunExportCall so RunExport can pass it to Control.Invoke.
        /// </summary>
        private delegate void RunExportCallback(string fileName);
    }
}

/*
 * Writes a RadGridView to a CSV file row by row. RunExport marshals onto the grid's thread, and
 * RunExportCall suspends validation and selection events, saves the current row, scroll positions
 * and page index, and may switch paging off; all of this is restored in a finally block. After
 * CSVTableCreated fires, any rows handlers placed in the table are written first. An
 * ExportGridTraverser then walks the grid, and each accepted row is built by CreateRowElement and
 * CreateCellElement, offered to CSVCellFormatting cell by cell, and written straight to the file
 * in the chosen Encoding. Delimiters, quoting, hidden-item, summary, paging and child-view options
 * are read from fields set before the call.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI.Export.CSV;
using System.Threading;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.Export;

namespace Telerik.WinControls.UI.Export
{
    /// <summary>
    /// Export Report To CSV.
    /// </summary>
    public class ExportToCSV : IExportGridTo
    {

        RadGridView radGridView;
        HiddenOption hiddenColumnOption = HiddenOption.DoNotExport;
        HiddenOption hiddenRowOption = HiddenOption.DoNotExport;
        PagingExportOption pagingExportOption;
        string fileExtension = "csv";
        string columnDelimiter;
        string rowDelimiter;
        SummariesOption summariesExportOption;
        ChildViewExportMode childViewExportMode;
        bool exportHierarchy;

        /// <summary>
        /// Copied into every grid-derived cell by CreateCellElement; indent cells and custom rows
        /// keep the CellElement default of true instead.
        /// </summary>
        bool encloseDataWithQuotes = true;
        /// <summary>
        /// Set only when RunExport has to marshal through Invoke; while it is true, the row loop
        /// pumps the message queue with Application.DoEvents before each row.
        /// </summary>
        bool application_doEvents = false;
        /// <summary>
        /// Used by GetBytes for every write. The constructor sets UTF-8, and Encoding.GetBytes
        /// emits no byte-order mark, so the file starts without one.
        /// </summary>
        System.Text.Encoding encoding = null;

        /// <summary>
        /// Copied into each RowElement when it is built, so a change during an export affects only
        /// rows created afterwards.
        /// </summary>
        public string RowDelimiter
        {
            get { return rowDelimiter; }
            set { rowDelimiter = value; }
        }
        public string ColumnDelimiter
        {
            get { return columnDelimiter; }
            set { columnDelimiter = value; }
        }

        /// <summary>
        /// Write-only: adds indent cells in CreateRowElement and tells the traverser whether to
        /// visit child rows.
        /// </summary>
        public bool ExportHierarchy
        {
            set { exportHierarchy = value; }
        }

        public HiddenOption HiddenColumnOption
        {
            set { this.hiddenColumnOption = value; }
        }

        public HiddenOption HiddenRowOption
        {
            set { this.hiddenRowOption = value; }
        }

        public SummariesOption SummariesExportOption
        {
            set { this.summariesExportOption = value; }
        }

        public PagingExportOption PagingExportOption
        {
            set { this.pagingExportOption = value; }
        }

        public ChildViewExportMode ChildViewExportMode
        {
            get { return this.childViewExportMode; }
            set { this.childViewExportMode = value; }
        }

        public string FileExtension
        {
            set { this.fileExtension = value; }
        }

        public RadGridView RadGridViewToExport
        {
            set { this.radGridView = value; }
        }

        public bool EncloseDataWithQuotes
        {
            get { return encloseDataWithQuotes; }
            set { this.encloseDataWithQuotes = value; }
        }

        public System.Text.Encoding Encoding
        {
            get { return this.encoding; }
            set { this.encoding = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExportToCSV(RadGridView radGridView)
        {
            this.radGridView = radGridView;
            this.encoding = System.Text.Encoding.UTF8;
            // The list separator comes from the culture of the thread that constructs the
            // exporter, for example "," under en-US and ";" under many European cultures.
            // RowDelimiter defaults to Environment.NewLine.
            this.columnDelimiter = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
            this.rowDelimiter = Environment.NewLine;
        }

        public event ChildViewExportingEventHandler ChildViewExporting;

        protected virtual void OnChildViewExporting(ChildViewExportingEventArgs e)
        {
            if (this.ChildViewExporting != null)
                this.ChildViewExporting(this, e);

        }

        /// <summary>
        /// Raised once per exported grid cell, before the cell is added to its row, with the
        /// CellElement already filled by CreateCellElement.
        /// </summary>
        public event CSVCellFormattingEventHandler CSVCellFormatting;

        protected virtual void OnCSVCellFormatting(CSVCellFormattingEventArgs e)
        {
            if (this.CSVCellFormatting != null)
                this.CSVCellFormatting(this, e);

        }

        /// <summary>
        /// Raised once per export, after the file is opened and before any grid row is read; rows a
        /// handler adds to the table are written at the top of the file.
        /// </summary>
        public event CSVTableCreatedEventHandler CSVTableCreated;

        protected virtual void OnCSVTableCreated(CSVTableCreatedEventArgs e)
        {
            if (this.CSVTableCreated != null)
                this.CSVTableCreated(this, e);

        }

        delegate void RunExportCallback(string fileName);

        /// <summary>
        /// Runs export.
        /// </summary>
        public void RunExport(string fileName)
        {
            // Control.Invoke runs the export on the grid's thread and blocks this caller until it
            // finishes; only this path turns on message pumping during the loop.
            if (this.radGridView.InvokeRequired)
            {
                application_doEvents = true;
                radGridView.Invoke((RunExportCallback)RunExportCall, new object[] {fileName});
            }
            else
            {
                RunExportCall(fileName);
            }

        }

        private void RunExportCall(string fileName)
        {
            // Validation and selection events are held back while CurrentRow and paging change and
            // rows are traversed, and the same six are resumed in the finally block.
            EventDispatcher eventDisp = radGridView.MasterTemplate.EventDispatcher;
            eventDisp.SuspendEvent(EventDispatcher.CellValidating);
            eventDisp.SuspendEvent(EventDispatcher.CellValidated);
            eventDisp.SuspendEvent(EventDispatcher.RowValidating);
            eventDisp.SuspendEvent(EventDispatcher.RowValidated);
            eventDisp.SuspendEvent(EventDispatcher.SelectionChanging);
            eventDisp.SuspendEvent(EventDispatcher.SelectionChanged);

            // Current row, scroll positions, paging flag and page index are captured before
            // anything changes, so the finally block can put the view back.
            GridViewRowInfo currentRow = radGridView.CurrentRow;
            int vScrollValue = radGridView.TableElement.VScrollBar.Value;
            int hScrollValue = radGridView.TableElement.HScrollBar.Value;

            bool enablePaging = radGridView.EnablePaging;
            int currentPageIndex = radGridView.MasterTemplate.PageIndex;

            // Both changes are undone in the finally block: CurrentRow is put back and layout is
            // resumed before the saved scroll values are reapplied.
            radGridView.CurrentRow = null;
            radGridView.TableElement.SuspendLayout();

            // With AllPages, paging is switched off for the traversal so rows outside the current
            // page are visited; the saved page is restored afterwards only in that same case.
            if (radGridView.EnablePaging && pagingExportOption == PagingExportOption.AllPages)
            {
                radGridView.EnablePaging = false;
            }

            try
            {
                // Whatever extension the caller gives is replaced: "C:\out\report.txt" with
                // FileExtension "csv" becomes "C:\out\report.csv". A bare name such as "report"
                // has an empty directory part, so the result is "report.csv".
                fileName = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty,
                           Path.GetFileNameWithoutExtension(fileName) + "." + this.fileExtension);

                // FileMode.Create replaces any existing file. Bytes go through a 32768-byte buffer
                // and are flushed when the using block disposes the stream.
                FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Write, 32768, false);
                TableElement csvTableElement = new TableElement();
                CSVTableCreatedEventArgs csvTableCreatedEventArgs = new CSVTableCreatedEventArgs(csvTableElement);
                OnCSVTableCreated(csvTableCreatedEventArgs);

                using (fileStream)
                {
                    //If the csvTableElement contains any rows, first must write them to the file.
                    if (csvTableElement.Rows.Count > 0)
                    {
                        // Passing 0 trims nothing, so the last pre-added row keeps its
                        // RowDelimiter and grid rows start on a new line.
                        this.FileWriteElement(fileStream, csvTableElement, 0);
                    }

                    // The traverser starts at the master view; ProcessHierarchy decides whether
                    // child rows are visited at all.
                    ExportGridTraverser exportGridTraverser = new ExportGridTraverser(this.radGridView.MasterView);
                    exportGridTraverser.ProcessHierarchy = this.exportHierarchy;

                    while (exportGridTraverser.MoveNext())
                    {
                        // Keeps the grid's thread processing messages during a long export started
                        // from another thread.
                        if (application_doEvents)
                        {
                            Application.DoEvents();
                        }

                        GridViewRowInfo gridViewRowInfo = exportGridTraverser.Current;
                        // Only hierarchy rows that have child views get their ActiveView set, and
                        // this happens before the row itself is checked for export.
                        if (gridViewRowInfo is GridViewHierarchyRowInfo && ((GridViewHierarchyRowInfo)gridViewRowInfo).Views.Count > 0)
                        {
                            GridViewHierarchyRowInfo hierarchyRowInfo = (GridViewHierarchyRowInfo)gridViewRowInfo;
                            switch (this.ChildViewExportMode)
                            {
                                case ChildViewExportMode.ExportFirstView:
                                    hierarchyRowInfo.ActiveView = hierarchyRowInfo.Views[0];
                                    break;
                                case ChildViewExportMode.SelectViewToExport:
                                    // The handler receives the index of the current active view
                                    // and may change ActiveViewIndex; the value is used directly
                                    // as an index into Views.
                                    ChildViewExportingEventArgs childViewExportingEventArgs =
                                        new ChildViewExportingEventArgs(hierarchyRowInfo.Views.IndexOf(hierarchyRowInfo.ActiveView), hierarchyRowInfo);
                                    this.OnChildViewExporting(childViewExportingEventArgs);
                                    hierarchyRowInfo.ActiveView = hierarchyRowInfo.Views[childViewExportingEventArgs.ActiveViewIndex];
                                    break;
                            }
                        }

                        // Header, data and hierarchy rows always qualify; summary rows qualify
                        // unless summaries are switched off. Rows of any other type are never
                        // written.
                        if (gridViewRowInfo is GridViewTableHeaderRowInfo ||
                            gridViewRowInfo is GridViewDataRowInfo ||
                            gridViewRowInfo is GridViewHierarchyRowInfo ||
                            (gridViewRowInfo is GridViewSummaryRowInfo && this.summariesExportOption != SummariesOption.DoNotExport))
                        {

                            if (gridViewRowInfo is GridViewSummaryRowInfo)
                            {
                                SystemRowPosition position = ((GridViewSummaryRowInfo)gridViewRowInfo).RowPosition;

                                // ExportOnlyTop drops bottom summaries and ExportOnlyBottom drops
                                // top ones; any other option keeps both. && binds tighter than ||,
                                // so each option is paired with its own position test.
                                if (this.summariesExportOption == SummariesOption.ExportOnlyTop &&
                                    position == SystemRowPosition.Bottom ||
                                    this.summariesExportOption == SummariesOption.ExportOnlyBottom &&
                                    position == SystemRowPosition.Top)
                                {
                                    continue;
                                }
                            }

                            // Hidden rows are written whenever the option is anything but
                            // DoNotExport; rows without cells are skipped.
                            if (gridViewRowInfo.IsVisible || hiddenRowOption != HiddenOption.DoNotExport)
                            {
                                if (gridViewRowInfo.Cells.Count > 0)
                                {
                                    this.AddCSVRow(gridViewRowInfo, fileStream, csvTableElement);
                                }
                            }
                        }

                    }
                    application_doEvents = false;


                    Analytics.ControlTraceMonitor.TrackAtomicFeature(this.radGridView, "Export", fileName);
                }
            }
            finally
            {
                try
                {
                    // A NullReferenceException while restoring CurrentRow is swallowed so the rest
                    // of the cleanup still runs.
                    radGridView.CurrentRow = currentRow;
                }
                catch (NullReferenceException)
                { }

                // Uses the paging flag saved before the export, so paging is re-enabled only if it
                // was on and was turned off above.
                if (enablePaging && pagingExportOption == PagingExportOption.AllPages)
                {
                    radGridView.EnablePaging = true;
                    radGridView.MasterTemplate.MoveToPage(currentPageIndex);
                }

                radGridView.TableElement.ResumeLayout(true, true);

                radGridView.TableElement.VScrollBar.Value = vScrollValue;
                radGridView.TableElement.HScrollBar.Value = hScrollValue;

                eventDisp.ResumeEvent(EventDispatcher.CellValidating);
                eventDisp.ResumeEvent(EventDispatcher.CellValidated);
                eventDisp.ResumeEvent(EventDispatcher.RowValidating);
                eventDisp.ResumeEvent(EventDispatcher.RowValidated);
                eventDisp.ResumeEvent(EventDispatcher.SelectionChanging);
                eventDisp.ResumeEvent(EventDispatcher.SelectionChanged);
            }
        }

        /// <summary>
        /// Builds one CSV row: when hierarchy export is on, one " " cell per indent level from
        /// Utils.GetRowExportIndent, then one cell per grid cell whose column is visible or whose
        /// hidden columns are exported. A row at indent 2 with visible values x, y and z, a ","
        /// delimiter and quoting on renders as " "," ","x","y","z".
        /// </summary>
        private RowElement CreateRowElement(GridViewRowInfo gridViewRowInfo)
        {
            RowElement csvRowElement = new RowElement();
            csvRowElement.ColumnDelimiter = this.ColumnDelimiter;
            csvRowElement.RowDelimiter = this.RowDelimiter;

            if (this.exportHierarchy)
            {
                int exportIndent = Utils.GetRowExportIndent(gridViewRowInfo);

                for (int i = 0; i < exportIndent; i++)
                {
                    CellElement csvIndentCell = new CellElement();
                    csvIndentCell.Value = " ";
                    csvRowElement.Cells.Add(csvIndentCell);
                }
            }

            // The grid row index is read only when CSVCellFormatting has handlers; otherwise 0 is
            // passed.
            int gridRowIndex = 0;
            if (this.CSVCellFormatting != null)
                gridRowIndex = gridViewRowInfo.Index;

            for (int i = 0; i < gridViewRowInfo.Cells.Count; i++)
            {
                if (gridViewRowInfo.Cells[i].ColumnInfo.IsVisible ||
                    hiddenColumnOption != HiddenOption.DoNotExport)
                {
                    CellElement csvCellElement = this.CreateCellElement(gridViewRowInfo.Cells[i]);
                    // i is the position in the grid row's Cells, so skipped hidden columns leave
                    // gaps and indent cells are not counted. The handler gets the CellElement
                    // before it joins the row.
                    CSVCellFormattingEventArgs cecArgs = new CSVCellFormattingEventArgs(gridRowIndex, i, gridViewRowInfo.GetType(),
                        gridViewRowInfo.Cells[i], csvCellElement, gridViewRowInfo.Cells[i].Value);
                    this.OnCSVCellFormatting(cecArgs);
                    csvRowElement.Cells.Add(csvCellElement);
                }
            }

            return csvRowElement;

        }

        /// <summary>
        /// Picks the text for a cell: header rows use the column HeaderText, summary rows the
        /// summary for that column, combo-box columns with a DisplayMember the looked-up value, and
        /// other cells their Value. A null result becomes an empty string, and the text comes from
        /// ToString, so numbers and dates follow the current culture's formatting.
        /// </summary>
        private CellElement CreateCellElement(GridViewCellInfo gridCell)
        {
            CellElement csvCellElement = new CellElement();
            csvCellElement.EncloseDataWithQuotes = this.EncloseDataWithQuotes;

            object cellValue = null;

            if (gridCell.RowInfo is GridViewTableHeaderRowInfo)
            {
                cellValue = gridCell.ColumnInfo.HeaderText;
            }
            else if (gridCell.RowInfo is GridViewSummaryRowInfo)
            {
                // The 'as' cast yields null for a column that is not a GridViewDataColumn, and
                // GetSummary then receives null.
                cellValue = ((GridViewSummaryRowInfo)gridCell.RowInfo).GetSummary((gridCell.ColumnInfo as GridViewDataColumn));
            }
            else if (gridCell.Value != null)
            {
                if (gridCell.ColumnInfo is GridViewComboBoxColumn && ((GridViewComboBoxColumn)gridCell.ColumnInfo).DisplayMember != null)
                {
                    cellValue = ((GridViewComboBoxColumn)gridCell.ColumnInfo).GetLookupValue(gridCell.Value);
                }
                else
                {
                    cellValue = gridCell.Value;
                }
            }

            if (cellValue == null)
                cellValue = string.Empty;

            csvCellElement.Value = cellValue.ToString();
            return csvCellElement;
        }

        /// <summary>
        /// Renders one element to text, drops the last cutLastSymbols characters, encodes the rest
        /// and writes the bytes at the stream's current position. Every call in this class passes
        /// 0, so output is written in full.
        /// </summary>
        private void FileWriteElement(FileStream fileStream, ElementBase csvElement, int cutLastSymbols)
        {
            StringBuilder sb = new StringBuilder();
            csvElement.Render(sb);

            //Trim ending RowDelimiter:
            string output = sb.ToString(0, sb.Length - cutLastSymbols);

            //Get Byte array and write to the file stream.
            byte[] outputByte = GetBytes(output);
            fileStream.Write(outputByte, 0, outputByte.Length);

        }

        private byte[] GetBytes(string s)
        {
            byte[] bytes = Encoding.GetBytes(s);
            return bytes;
        }

        /// <summary>
        /// The row is added to the table as well as written, so the table holds every exported row,
        /// but it is not rendered again after the opening write.
        /// </summary>
        private void AddCSVRow(GridViewRowInfo gridRowInfo, FileStream fileStream, TableElement csvTableElement)
        {
            RowElement csvRowElement = this.CreateRowElement(gridRowInfo);
            csvTableElement.Rows.Add(csvRowElement);
            this.FileWriteElement(fileStream, csvRowElement, 0);
        }

        /// <summary>
        /// Adds a custom row with the given cell values to the given csv table.
        /// </summary>
        public void AddCustomCSVRow(TableElement csvTableElement, params string[] cellValues)
        {
            // Uses the exporter's delimiters so the row lines up with grid rows; its cells keep
            // quoting on regardless of EncloseDataWithQuotes.
            RowElement csvRowElement = new RowElement();
            csvRowElement.ColumnDelimiter = this.ColumnDelimiter;
            csvRowElement.RowDelimiter = this.RowDelimiter;

            for (int i = 0; i < cellValues.Length; i++)
            {
                CellElement csvCustomCellElement = new CellElement();
                // Null or empty values leave Value null, which CellElement renders as an empty
                // field, so a, null, b gives "a","","b".
                if (!string.IsNullOrEmpty(cellValues[i]))
                    csvCustomCellElement.Value = cellValues[i];
                csvRowElement.Cells.Add(csvCustomCellElement);
            }

            // The row is only added, not written: it reaches the file only if this table is the
            // one handed out by CSVTableCreated and this call runs inside that handler.
            csvTableElement.Rows.Add(csvRowElement);

        }

    }
}

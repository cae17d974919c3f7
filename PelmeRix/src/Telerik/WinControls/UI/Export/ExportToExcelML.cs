/*
 * Writes a RadGridView's rows to a SpreadsheetML (Excel 2003 XML) file in a single forward pass
 * and adds the file header only at the end. RunExport moves the work to the grid's thread.
 * RunExportCall then freezes the grid's events, paging, current row and layout, and walks the rows
 * with ExportGridTraverser. Each row becomes a RowElement through CreateRowElement and
 * CreateCellElement and is streamed straight to disk; a new worksheet opens whenever the row limit
 * is reached. Styles are collected and de-duplicated in the WorkBookElement while rows are
 * written, so FinishXmlFile must shift the whole file forward to insert the declaration and Styles
 * block, then append the closing tags. The styleIDNum counter is shared by style creation and
 * registration, and the row and cell providers must be set before any row is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Telerik.WinControls.Analytics;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI.Export.ExcelML;
using System.ComponentModel;

namespace Telerik.WinControls.UI.Export
{
    /// <summary>
    /// Exports RadGridView's data to Excel ML (2003 xml) format. 
    /// </summary>
    public class ExportToExcelML : IExportGridTo
    {
        #region Fields
        /// <summary>
        /// Upper bound for a row height before scaling in SetExcelRowElementHeight; taller rows are
        /// clamped to it.
        /// </summary>
        private readonly int maxRowHeight = 490;
        /// <summary>
        /// Upper bound for the ss:Width written by SetExcelColumnElementWidth; wider grid columns
        /// are clamped to it.
        /// </summary>
        private readonly int maxColumnWidth = 1333;
        /// <summary>
        /// Number of rows written to one worksheet before RunExportCall closes it and opens the
        /// next; it changes only through SheetMaxRows.
        /// </summary>
        private int sheetMaxRowsNumber = 65536;
        /// <summary>
        /// ExportAsHidden keeps hidden columns but flags them with ss:Hidden; DoNotExport drops
        /// them from the column list and from every row.
        /// </summary>
        private HiddenOption hiddenColumnOption = HiddenOption.ExportAsHidden;
        /// <summary>
        /// ExportAsHidden writes hidden rows with ss:Hidden; DoNotExport keeps them out of the row
        /// loop entirely.
        /// </summary>
        private HiddenOption hiddenRowOption = HiddenOption.ExportAsHidden;
        /// <summary>
        /// Supplies the number in new style ids ("CellStyle" or "CustomRow" plus this value). It
        /// advances only when a style is actually added to the workbook, so equal styles end up
        /// sharing one id.
        /// </summary>
        private int styleIDNum;
        /// <summary>
        /// Extension forced onto the output file name; leading dots are trimmed, so "xls" and
        /// ".xls" give the same result.
        /// </summary>
        private string fileExtension = "xls";
        private PagingExportOption pagingExportOption;
        /// <summary>
        /// Base name for worksheets. At export time a null or empty value becomes "Sheet", and
        /// every sheet after the first gets its number appended.
        /// </summary>
        private string sheetName;
        private SummariesOption summariesExportOption;
        /// <summary>
        /// Decides, for hierarchy rows that own child views, which view the traverser exports.
        /// </summary>
        private ChildViewExportMode childViewExportMode;
        private bool exportVisualSettings;
        private RadGridView radGridView;
        /// <summary>
        /// Affects indent cells, the column layout of each sheet, parent-aware row visibility and
        /// whether the traverser descends into child rows.
        /// </summary>
        private bool exportHierarchy;
        /// <summary>
        /// True only while an export runs through Invoke from another thread; it makes the row loop
        /// call Application.DoEvents and is cleared in the finally block.
        /// </summary>
        private bool applicationDoEvents;
        /// <summary>
        /// Read by GetBytes for every byte written to the file.
        /// </summary>
        private Encoding encoding;

        /// <summary>
        /// Taken from the grid's table element at the start of each export; CreateRowElement uses
        /// both providers to build temporary visual elements for measuring and styling.
        /// </summary>
        private RowElementProvider rowProvider;
        private CellElementProvider cellProvider;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportToExcelML"/> class.
        /// </summary>
        /// <param name="radGridView">The Telerik.WinControls.UI.RadGridView object which data will be exported.</param>
        public ExportToExcelML(RadGridView radGridView)
        {
            this.radGridView = radGridView;
            // UTF-8 by default; it can be replaced through the Encoding property before exporting.
            this.encoding = Encoding.UTF8;
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when a hierarchy grid is about to be exported and the ChildViewExportMode property is set to SelectViewToExport
        /// </summary>
        public event ChildViewExportingEventHandler ChildViewExporting;
        /// <summary>
        /// Raises the ChildViewExporting event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnChildViewExporting(ChildViewExportingEventArgs e)
        {
            // Handlers receive this exporter as sender and may change the event data before the
            // caller reads it back.
            if (this.ChildViewExporting != null)
            {
                this.ChildViewExporting(this, e);
            }
        }

        /// <summary>
        /// Occurs when an Excel cell element is created and it is to be inserted to an Excel row.
        /// </summary>
        public event ExcelCellFormattingEventHandler ExcelCellFormatting;
        /// <summary>
        /// Raises the ExcelCellFormatting event.
        /// </summary>
        /// <param name="e">Event data for ExcelCellFormatting</param>
        protected virtual void OnExcelCellFormatting(ExcelCellFormattingEventArgs e)
        {
            if (this.ExcelCellFormatting != null)
            {
                this.ExcelCellFormatting(this, e);
            }
        }

        /// <summary>
        /// Occurs when an Excel row element is created and it is to be inserted to the Excel table.
        /// </summary>
        public event ExcelRowFormattingEventHandler ExcelRowFormatting;
        /// <summary>
        /// Raises the ExcelRowFormatting event.
        /// </summary>
        /// <param name="e">Event data for ExcelRowFormatting</param>
        protected virtual void OnExcelCellFormatting(ExcelRowFormattingEventArgs e)
        {
            // This overload takes row arguments and raises ExcelRowFormatting rather than
            // ExcelCellFormatting; CreateRowElement reaches it through overload resolution on the
            // argument type.
            if (this.ExcelRowFormatting != null)
            {
                this.ExcelRowFormatting(this, e);
            }
        }

        /// <summary>
        /// Occurs when an Excel table was created but not yet populated with rows. Usefull for adding additional columns to the table.
        /// </summary>
        public event ExcelTableCreatedEventHandler ExcelTableCreated;
        /// <summary>
        /// Raises the ExcelTableCreated event.
        /// </summary>
        /// <param name="e">Event data for ExcelTableCreated</param>
        protected virtual void OnExcelTableCreated(ExcelTableCreatedEventArgs e)
        {
            if (this.ExcelTableCreated != null)
            {
                this.ExcelTableCreated(this, e);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value specifying if hierarchy levels will be exported
        /// </summary>
        public bool ExportHierarchy
        {
            set
            {
                this.exportHierarchy = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying if the visual settings of the grid will be exported
        /// </summary>
        /// <default value>false</default>
        [DefaultValue(false)]
        public bool ExportVisualSettings
        {
            // When true, each row is measured and each cell's font, colors and alignment are
            // copied from temporary grid elements built for the purpose.
            set
            {
                this.exportVisualSettings = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the first excel sheet.
        /// </summary>
        public string SheetName
        {
            set
            {
                this.sheetName = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of rows per one excel sheet.
        /// </summary>
        /// <default value>_65536</default>
        [DefaultValue(ExcelMaxRows._65536)]
        public ExcelMaxRows SheetMaxRows
        {
            set
            {
                // Any value other than the two listed leaves the current limit unchanged.
                switch (value)
                {
                    case ExcelMaxRows._65536:
                        this.sheetMaxRowsNumber = 65536;
                        break;
                    case ExcelMaxRows._1048576:
                        this.sheetMaxRowsNumber = 1048576;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value specifying if and which summary rows will be exported.
        /// </summary>
        public SummariesOption SummariesExportOption
        {
            set
            {
                this.summariesExportOption = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying if the hidden columns will be exported or not.
        /// </summary>
        /// <default value>ExportAsHidden</default>
        public HiddenOption HiddenColumnOption
        {
            set
            {
                this.hiddenColumnOption = value;
            }
        }


        /// <summary>
        /// Gets or sets a value specifying if the hidden rows will be exported or not.
        /// </summary>
        /// <default value>ExportAsHidden</default>
        public HiddenOption HiddenRowOption
        {
            set
            {
                this.hiddenRowOption = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying which pages will be exported if paging is enabled.
        /// </summary>
        public PagingExportOption PagingExportOption
        {
            // In the shown code only AllPages changes behavior: paging is switched off for the
            // export and restored afterwards.
            set
            {
                this.pagingExportOption = value;
            }
        }

        /// <summary>
        /// Gets or sets the value specifying which view of a hierarchy row to be exported.
        /// </summary>
        public ChildViewExportMode ChildViewExportMode
        {
            get
            {
                return this.childViewExportMode;
            }
            set
            {
                // Read for each hierarchy row with child views. ExportFirstView and
                // SelectViewToExport overwrite the row's ActiveView; other modes leave it as it
                // is.
                this.childViewExportMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the RadGridView which will be exported.
        /// </summary>
        public RadGridView RadGridViewToExport
        {
            set
            {
                this.radGridView = value;
            }
        }

        /// <summary>
        /// Gets or sets the file's extension
        /// </summary>
        public string FileExtension
        {
            set
            {
                this.fileExtension = value;
            }
        }

        /// <summary>
        /// Gets or sets the encoding used for the output data.
        /// </summary>
        /// <default value>UTF-8</default>
        public Encoding Encoding
        {
            get
            {
                return this.encoding;
            }
            set
            {
                this.encoding = value;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Overwrites bytes at an absolute offset without truncating the file. FinishXmlFile uses
        /// it both for the header at offset 0 and to append the closing tags at the current end.
        /// </summary>
        private void FileWriteBytes(string fileName, byte[] bytes, long position)
        {
            using (FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, 32768, false))
            {
                using (BinaryWriter writer = new BinaryWriter(fileStream))
                {
                    writer.BaseStream.Seek(position, SeekOrigin.Begin);
                    writer.Write(bytes);
                    writer.Close();
                }
            }
        }

        private void FileTranspose(string fileName, long sourcePos, long destPos, long length, int bfrSz)
        {
            // Uses Stream reading and writing to move a section of a file 
            // "sourcePos" is the location where to take a block of "length" 
            // bytes from and write it to "destPos", files get last substituted. 
            // "bfrSz" is the buffer size to be used.

            // destPos needs to be bigger than sourcePos, file resizing 
            // operations removed for siplicity 
            long distance = destPos - sourcePos;
            // destPos must lie strictly after sourcePos; a distance of zero or less throws before
            // the file is touched.
            if (distance < 1)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Copying starts at the end of the block and moves backward. When the destination
            // overlaps the source, as in FileInsertString where the shift is only the header
            // length, no byte is overwritten before it has been read.
            long readPos = sourcePos + length;
            long writePos = destPos + length;

            // Example: length 70000 and bfrSz 32768 give 2 full blocks and a remainder of 4464
            // bytes, which is copied last from the start of the block.
            long fullBlocks = length / bfrSz;

            byte[] buffer = new byte[bfrSz];
            int remainder = ((int)length) % bfrSz;
            // Two streams on the same file, one for writing and one for reading; each one's
            // sharing mode allows the other to be open at the same time.
            using (FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read))
            {
                using (FileStream fileStream2 = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader reader = new StreamReader(fileStream2))
                    {
                        using (BinaryWriter writer = new BinaryWriter(fileStream))
                        {
                            // Forces both streams to be in the right positions to start
                            reader.BaseStream.Seek(readPos, SeekOrigin.Begin);
                            writer.BaseStream.Seek(writePos, SeekOrigin.Begin);
                            for (long i = 0L; i < fullBlocks; i += 1L)
                            {
                                // moves bfrSz number of bytes a time 
                                readPos -= (long)bfrSz;
                                writePos -= (long)bfrSz;
                                // The StreamReader serves only for its base stream; discarding its
                                // buffer keeps it consistent with the manual seeks on that stream.
                                reader.DiscardBufferedData();
                                reader.BaseStream.Seek(readPos, SeekOrigin.Begin);

                                reader.BaseStream.Read(buffer, 0, bfrSz);
                                writer.BaseStream.Seek(writePos, SeekOrigin.Begin);
                                writer.Write(buffer, 0, bfrSz);
                            }
                            // The leftover bytes sit at the front of the block and are moved last,
                            // once readPos has stepped down to sourcePos plus the remainder.
                            if (remainder > 0)
                            {
                                // move remaining bytes 
                                bfrSz = remainder;

                                readPos -= (long)bfrSz;
                                writePos -= (long)bfrSz;
                                reader.DiscardBufferedData();
                                reader.BaseStream.Seek(readPos, SeekOrigin.Begin);


                                reader.BaseStream.Read(buffer, 0, bfrSz);
                                writer.BaseStream.Seek(writePos, SeekOrigin.Begin);
                                writer.Write(buffer, 0, bfrSz);
                            }
                            writer.Close();
                            reader.Close();
                            buffer = null;
                        }
                    }
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Resizes the file. FileInsertString grows it first so the data being shifted forward has
        /// room at the end.
        /// </summary>
        private void FileSetLength(string fileName, long length)
        {
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None, 32768, false))
            {
                fileStream.SetLength(length);
            }
        }

        /// <summary>
        /// Prepends a string. The file is lengthened by the encoded size, its old content is
        /// shifted forward by that many bytes, and the bytes are written at offset 0. Example: a
        /// 70000-byte file and a 300-byte header give a 70300-byte file with the old data at
        /// offsets 300 to 70299.
        /// </summary>
        private void FileInsertString(string fileName, string stringToInsert)
        {
            FileInfo info = new FileInfo(fileName);

            long length = info.Length;
            // The string is encoded once, so the same byte count both sizes the gap and fills it.
            byte[] bytes = this.GetBytes(stringToInsert);

            this.FileSetLength(fileName, (long)(length + bytes.Length));
            this.FileTranspose(fileName, 0L, (long)bytes.Length, length, 0x8000);
            this.FileWriteBytes(fileName, bytes, 0L);
        }

        /// <summary>
        /// Runs after all rows are on disk because the Styles block lists every style registered
        /// while the rows were built. The header goes in front and the closing tags at the end.
        /// </summary>
        private void FinishXmlFile(string fileName, WorkBookElement workbook)
        {
            StringBuilder sb = new StringBuilder();
            //xml
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            sb.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
            sb.AppendLine("<Workbook xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\" xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            //xml:styles
            sb.Append("<Styles>");
            foreach (SingleStyleElement ssi in workbook.Styles)
            {
                ssi.Render(sb);
            }
            sb.Append("</Styles>");

            FileInsertString(fileName, sb.ToString());
            // These close the last worksheet. Earlier sheets were closed in the row loop whenever
            // the row limit forced a new one.
            byte[] suffixBytes = this.GetBytes("</Table></Worksheet></Workbook>");
            long numBytes = new FileInfo(fileName).Length;
            FileWriteBytes(fileName, suffixBytes, numBytes);
        }

        /// <summary>
        /// Returns the id of a workbook style equal to the candidate, or registers the candidate
        /// and returns its own id. Example: with CellStyle0 registered and styleIDNum at 1, a
        /// candidate CellStyle1 equal to CellStyle0 yields "CellStyle0" and the counter stays 1; an
        /// unequal candidate is added and the counter becomes 2.
        /// </summary>
        private string AddStyleElement(WorkBookElement workbook, SingleStyleElement excelStyleElement)
        {
            string result = string.Empty;

            foreach (SingleStyleElement element in workbook.Styles)
            {
                if (excelStyleElement.Equals(element))
                {
                    result = element.Id;
                    break;
                }
            }

            if (result == string.Empty)
            {
                workbook.Styles.Add(excelStyleElement);
                result = excelStyleElement.Id;
                // The counter advances only here for grid styles, so the next candidate gets a
                // number no registered CellStyle id uses yet.
                this.styleIDNum++;
            }

            return result;
        }

        /// <summary>
        /// Rejects dates before 1 January 1900. For example, 31 December 1899 returns false, and
        /// CreateRowElement then throws FormatException. Midnight on 1 January 1900 passes.
        /// </summary>
        private bool CheckDateTimeValue(DateTime value)
        {
            bool res = true;
            DateTime minDate = new DateTime(1900, 1, 1);
            if (value < minDate)
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Sets the cell's data type only when the value's string form parses as that type;
        /// otherwise the type stays as it was. Example: a DataItem of "125" with Number is set,
        /// while "abc" is left unchanged. String, Other and unlisted types are always set.
        /// </summary>
        private void SetDataTypeForCellElement(CellElement cellElement, DataType dataType)
        {
            switch (dataType)
            {
                case DataType.Number:
                    decimal tmp;
                    if (Decimal.TryParse(Convert.ToString(cellElement.Data.DataItem), out tmp))
                    {
                        cellElement.Data.DataType = dataType;
                    }
                    break;
                case DataType.DateTime:
                    DateTime tmpDateTime;
                    if (DateTime.TryParse(Convert.ToString(cellElement.Data.DataItem), out tmpDateTime))
                    {
                        cellElement.Data.DataType = dataType;
                    }
                    break;
                case DataType.Boolean:
                    bool tmpBool;
                    if (bool.TryParse(Convert.ToString(cellElement.Data.DataItem), out tmpBool))
                    {
                        cellElement.Data.DataType = dataType;
                    }
                    break;
                // Null applies only to DBNull values, matched by type name; a plain null DataItem
                // is left unchanged.
                case DataType.Null:
                    if (cellElement.Data.DataItem != null
                        && cellElement.Data.DataItem.GetType().FullName == "System.DBNull")
                    {
                        cellElement.Data.DataType = dataType;
                    }
                    break;
                default:
                case DataType.String:
                case DataType.Other:
                    cellElement.Data.DataType = dataType;
                    break;

            }
        }

        /// <summary>
        /// Maps a column's Excel export format to a data type: Text to String, the numeric formats
        /// to Number, and the date and time formats to DateTime. Any other format leaves the type
        /// untouched.
        /// </summary>
        private void SetDataTypeForCellElement(CellElement cellElement, DisplayFormatType displayFormatType)
        {
            switch (displayFormatType)
            {
                case DisplayFormatType.Text:
                    SetDataTypeForCellElement(cellElement, Telerik.WinControls.Export.DataType.String);
                    break;
                case DisplayFormatType.Fixed:
                case DisplayFormatType.Standard:
                case DisplayFormatType.Percent:
                case DisplayFormatType.Scientific:
                case DisplayFormatType.Currency:
                    SetDataTypeForCellElement(cellElement, Telerik.WinControls.Export.DataType.Number);
                    break;
                case DisplayFormatType.GeneralDate:
                case DisplayFormatType.ShortDate:
                case DisplayFormatType.MediumDate:
                case DisplayFormatType.LongDate:
                case DisplayFormatType.ShortDateTime:
                case DisplayFormatType.LongDateTime:
                case DisplayFormatType.LongTime:
                    SetDataTypeForCellElement(cellElement, Telerik.WinControls.Export.DataType.DateTime);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Splits one ContentAlignment into its horizontal and vertical parts through Utils.
        /// </summary>
        private void ApplyTextAlignment(SingleStyleElement styleElement, ContentAlignment contentAlignment)
        {
            HorizontalAlignmentType hAlgn = Utils.ConvertContentAligmentH(contentAlignment);
            VerticalAlignmentType vAlgn = Utils.ConvertContentAligmentV(contentAlignment);
            styleElement.AlignmentElement.HorizontalAlignment = hAlgn;
            styleElement.AlignmentElement.VerticalAlignment = vAlgn;
        }

        /// <summary>
        /// Copies alignment, font, foreground color and background color (as a solid fill) from a
        /// live grid element into a new style. The style's id uses the current counter and is kept
        /// only if AddStyleElement finds no equal style.
        /// </summary>
        private SingleStyleElement CreateStyleElement(LightVisualElement gridVisualElement)
        {
            string idString = $"CellStyle{this.styleIDNum}";
            SingleStyleElement styleElement = new SingleStyleElement(idString);

            ApplyTextAlignment(styleElement, gridVisualElement.TextAlignment);
            styleElement.FontStyle.Color = gridVisualElement.ForeColor;
            styleElement.FontStyle.Size = gridVisualElement.Font.Size;
            styleElement.FontStyle.Bold = gridVisualElement.Font.Bold;
            styleElement.FontStyle.Italic = gridVisualElement.Font.Italic;
            styleElement.FontStyle.Underline = gridVisualElement.Font.Underline;
            styleElement.FontStyle.FontName = gridVisualElement.Font.Name;

            styleElement.InteriorStyle.Color = Utils.GetBackColor(gridVisualElement);
            styleElement.InteriorStyle.Pattern = Telerik.WinControls.UI.Export.ExcelML.InteriorPatternType.Solid;

            return styleElement;
        }
        /// <summary>
        /// Factory method which creates a cellElement from the passed gridCell
        /// It initializes the data and type
        /// </summary>
        /// <param name="gridCell">Grid cell from which the new cell element will be created</param>
        /// <returns></returns>
        private CellElement CreateCellElement(GridViewCellInfo gridCell)
        {
            CellElement cellElement = new CellElement();

            object data = null;
            // The exported value depends on the row kind: header text for header rows, the summary
            // for summary rows, the group header for group rows, and the cell value for every
            // other row.
            if (gridCell.RowInfo is GridViewTableHeaderRowInfo)
            {
                data = gridCell.ColumnInfo.HeaderText;
            }
            else if (gridCell.RowInfo is GridViewSummaryRowInfo)
            {
                data = ((GridViewSummaryRowInfo)gridCell.RowInfo).GetSummary(gridCell.ColumnInfo as GridViewDataColumn);
            }
            else if (gridCell.RowInfo is GridViewGroupRowInfo)
            {
                data = (gridCell.RowInfo as GridViewGroupRowInfo).Group.Header;
            }
            else
            {
                if (gridCell.Value != DBNull.Value && gridCell.Value != null)
                {
                    // Combo box columns with a DisplayMember export the looked-up display value
                    // instead of the stored value.
                    if (gridCell.ColumnInfo is GridViewComboBoxColumn && ((GridViewComboBoxColumn)gridCell.ColumnInfo).DisplayMember != null)
                    {
                        data = ((GridViewComboBoxColumn)gridCell.ColumnInfo).GetLookupValue(gridCell.Value);
                    }
                    else
                    {
                        data = gridCell.Value;
                    }
                }
                else
                {
                    // Null and DBNull values fall back to the column's NullValue, read through the
                    // owning template by column index; when there is no NullValue the data stays
                    // null.
                    object nullValue = gridCell.ColumnInfo.OwnerTemplate.Columns[gridCell.ColumnInfo.Index].NullValue;
                    if (nullValue != null)
                    {
                        data = nullValue;
                    }
                }
            }

            cellElement.Data.DataItem = data;
            return cellElement;
        }

        /// <summary>
        /// Factory method which creates a rowElement from the passed gridRow.
        /// Applies additional formatting if the proper event is subscribed.
        /// </summary>
        /// <param name="workbook">Current workbook instance</param>
        /// <param name="gridViewRowInfo">Grid row from which the excel row will be created</param>
        /// <returns></returns>
        private RowElement CreateRowElement(Telerik.WinControls.UI.Export.ExcelML.WorkBookElement workbook, GridViewRowInfo gridViewRowInfo)
        {
            RowElement excelRowElement = new RowElement();
            // In hierarchy mode, one empty leading cell is added for each unit of indent returned
            // by Utils.GetRowExportIndent, which shifts nested rows to the right.
            if (this.exportHierarchy)
            {
                int rowIndent = Utils.GetRowExportIndent(gridViewRowInfo);
                for (int i = 0; i < rowIndent; i++)
                {
                    //Generate Indent Cells
                    CellElement indentCellElement = new CellElement();
                    indentCellElement.Data.DataItem = string.Empty;
                    excelRowElement.Cells.Add(indentCellElement);
                }
            }
            if (this.exportVisualSettings)
            {
                // The height comes from measuring the row with the grid's providers;
                // SetExcelRowElementHeight then clamps and scales it.
                int height = (int)Utils.GetRowHeight(this.radGridView, this.rowProvider, this.cellProvider, gridViewRowInfo);
                this.SetExcelRowElementHeight(excelRowElement, height);
            }

            // A row is marked hidden if it is hidden itself or, in hierarchy mode, sits under a
            // hidden parent. With DoNotExport such rows never reach this method.
            if (!this.IsVisibleRow(gridViewRowInfo) && this.hiddenRowOption == HiddenOption.ExportAsHidden)
            {
                excelRowElement.Attributes.Add("ss:Hidden", "1");
            }

            // Rows without cells return with only their indent, height and hidden settings, and no
            // formatting event is raised for them.
            if (gridViewRowInfo.Cells.Count == 0)
            {
                return excelRowElement;
            }

            int currentRowNum = 0;
            // The row event is raised before any data cell is added, so handlers see only the
            // indent cells in the row.
            ExcelRowFormattingEventArgs eventArg = new ExcelRowFormattingEventArgs(gridViewRowInfo, excelRowElement);
            this.OnExcelCellFormatting(eventArg);
            //It will be assigned something greater than 0 just in case if somebody needs the row index for adding summaries
            if (this.ExcelCellFormatting != null)
            {
                currentRowNum = gridViewRowInfo.Index;
            }

            if (gridViewRowInfo is GridViewGroupRowInfo)
            {
                // A group row is exported as a single cell. A temporary group header element is
                // created, attached to the table element and updated so that its rendered text can
                // be read.
                GridGroupHeaderRowElement groupHeaderRowElement = (GridGroupHeaderRowElement)this.rowProvider.CreateElement(gridViewRowInfo, null);
                groupHeaderRowElement.InitializeRowView(this.radGridView.TableElement);
                this.radGridView.TableElement.Children.Add(groupHeaderRowElement);
                groupHeaderRowElement.Initialize(gridViewRowInfo);
                groupHeaderRowElement.UpdateInfo();
                CellElement excelCellElement = new CellElement();
                // MergeAcross counts extra cells: 5 exportable columns give 4, and the cell spans
                // all five.
                excelCellElement.MergeAcross = this.GetVisibleColumnCount() - 1;
                excelCellElement.Data.DataItem = groupHeaderRowElement.ContentCell.Text;
                SingleStyleElement styleElement;
                if (this.exportVisualSettings)
                {
                    styleElement = this.CreateStyleElement(groupHeaderRowElement.ContentCell);
                }
                else
                {
                    // Without visual settings the style starts empty but still takes the next id,
                    // so event handlers can fill it in.
                    styleElement = new SingleStyleElement(string.Format("CellStyle{0}", this.styleIDNum));
                }

                //Applies style and formats value if desired
                ExcelCellFormattingEventArgs args =
                    new ExcelCellFormattingEventArgs(currentRowNum,
                    0, gridViewRowInfo.GetType(), gridViewRowInfo.Cells[0], excelCellElement, styleElement);
                // Handlers can change the value or the style here; registration happens
                // afterwards, so edited styles are de-duplicated as well.
                this.OnExcelCellFormatting(args);

                string getStyleID = this.AddStyleElement(workbook, styleElement);

                excelCellElement.StyleValue = getStyleID;
                excelCellElement.Attributes.Add("ss:StyleID", getStyleID);
                excelRowElement.Cells.Add(excelCellElement);
                // The temporary element is detached and returned to the provider once its text and
                // style have been read.
                Utils.ReleaseRowElement(this.radGridView, this.rowProvider, groupHeaderRowElement);
            }
            else
            {
                List<GridCellElement> cellElements = new List<GridCellElement>();
                GridRowElement gridRowElement = null;
                // Temporary row and cell elements are built so CreateStyleElement can read each
                // cell's resolved appearance. cellElements gets one entry per template column and
                // is indexed like the row's Cells.
                if (this.exportVisualSettings)
                {
                    gridRowElement = (GridRowElement)this.rowProvider.GetElement(gridViewRowInfo, null);
                    gridRowElement.InitializeRowView(this.radGridView.TableElement);
                    this.radGridView.TableElement.Children.Add(gridRowElement);
                    gridRowElement.Initialize(gridViewRowInfo);
                    gridRowElement.SuspendLayout();
                    for (int j = 0; j < gridRowElement.RowInfo.Cells.Count; j++)
                    {
                        GridCellElement cellElement = (GridCellElement)this.cellProvider.GetElement(gridRowElement.RowInfo.ViewTemplate.Columns[j], gridRowElement);

                        cellElement.Initialize(gridRowElement.RowInfo.ViewTemplate.Columns[j], gridRowElement);
                        gridRowElement.Children.Add(cellElement);
                        cellElements.Add(cellElement);
                    }
                }

                for (int i = 0; i < gridViewRowInfo.Cells.Count; i++)
                {
                    #region Continue Condition

                    // A cell is skipped when its column is hidden and DoNotExport is set, or when
                    // the column is grouped and grouped columns are not shown; this mirrors the
                    // filter in AddColumnElements.
                    if ((!gridViewRowInfo.Cells[i].ColumnInfo.IsVisible && this.hiddenColumnOption == HiddenOption.DoNotExport) ||
                        (gridViewRowInfo.Cells[i].ColumnInfo.IsGrouped && !gridViewRowInfo.ViewTemplate.ShowGroupedColumns))
                    {
                        if (this.exportVisualSettings)
                        {
                            // The prepared cell element is still released even though nothing is
                            // written for it.
                            Utils.ReleaseCellElement(this.cellProvider, gridRowElement, cellElements[i]);
                        }
                        continue;
                    }

                    #endregion
                    CellElement cellElement = CreateCellElement(gridViewRowInfo.Cells[i]);
                    SingleStyleElement styleElement;
                    if (this.exportVisualSettings)
                    {
                        styleElement = CreateStyleElement(cellElements[i]);
                        // Each cell element is released as soon as its style has been read, before
                        // the row element itself is released.
                        Utils.ReleaseCellElement(this.cellProvider, gridRowElement, cellElements[i]);
                    }
                    else
                    {
                        styleElement = new SingleStyleElement(string.Format("CellStyle{0}", this.styleIDNum));
                    }

                    //Set storage type for data rows, because Excel is strongly-typed and Text may appear as Numbers
                    if (gridViewRowInfo is GridViewDataRowInfo)
                    {
                        // The format type and string come from the template column at the cell's
                        // index. Only data rows get them, so header, summary and other rows keep
                        // the style's defaults.
                        styleElement.NumberFormat.FormatType = gridViewRowInfo.ViewTemplate.Columns[i].ExcelExportType;
                        styleElement.NumberFormat.FormatString = gridViewRowInfo.ViewTemplate.Columns[i].ExcelExportFormatString;

                        SetDataTypeForCellElement(cellElement, styleElement.NumberFormat.FormatType);
                    }
                    //Applies style and formats value if desired
                    ExcelCellFormattingEventArgs args =
                        new ExcelCellFormattingEventArgs(currentRowNum,
                        i, gridViewRowInfo.GetType(), gridViewRowInfo.Cells[i], cellElement, styleElement);
                    this.OnExcelCellFormatting(args);

                    // The value is read after the event, so an early date put into the cell by a
                    // handler still triggers the check.
                    object value = cellElement.Data.DataItem;

                    if (value is DateTime)
                    {
                        if (!this.CheckDateTimeValue((DateTime)value))
                        {
                            throw new FormatException("The DateTime value is not supported in Excel!");
                        }
                    }

                    string getStyleID = this.AddStyleElement(workbook, styleElement);

                    cellElement.StyleValue = getStyleID;
                    // StyleValue and the ss:StyleID attribute carry the same id, which may belong
                    // to an earlier equal style rather than to the one created for this cell.
                    cellElement.Attributes.Add("ss:StyleID", getStyleID);
                    excelRowElement.Cells.Add(cellElement);
                }

                if (this.exportVisualSettings)
                {
                    Utils.ReleaseRowElement(this.radGridView, this.rowProvider, gridRowElement);
                }
            }

            return excelRowElement;
        }

        /// <summary>
        /// Clamps the height to maxRowHeight, then scales it by 0.83 and truncates. For example,
        /// 600 becomes 490 and then 406, and 100 becomes 83. A zero or negative height leaves the
        /// row without ss:Height.
        /// </summary>
        private void SetExcelRowElementHeight(RowElement excelRowElement, int height)
        {
            if (height > 0)
            {
                if (height > this.maxRowHeight)
                {
                    height = this.maxRowHeight;
                }
                height = (int)(height * 0.83);
                // Any earlier ss:Height is removed so the row carries a single value.
                excelRowElement.Attributes.Remove("ss:Height");
                excelRowElement.Attributes.Add("ss:Height", height.ToString());
            }
        }

        /// <summary>
        /// Same clamp without scaling: 2000 becomes 1333, 150 stays 150, and a zero or negative
        /// width writes no ss:Width.
        /// </summary>
        private void SetExcelColumnElementWidth(ColumnElement excelColumnElement, int width)
        {
            if (width > 0)
            {
                if (width > this.maxColumnWidth)
                {
                    width = this.maxColumnWidth;
                }
                excelColumnElement.Attributes.Remove("ss:Width");
                excelColumnElement.Attributes.Add("ss:Width", width.ToString());
            }
        }

        #region LightGridWorkbook Methods

        /// <summary>
        /// Creates a worksheet and its table, adds it to the workbook, and defines the table's
        /// columns before ExcelTableCreated is raised, so handlers can add columns or rows ahead of
        /// the grid rows. The counter passed by reference is incremented, and sheets from the
        /// second on get it appended: "Sheet", "Sheet2", "Sheet3".
        /// </summary>
        private WorksheetElement AddWorkSheet(WorkBookElement workbook, string sheetName, ref int currentSheet)
        {
            WorksheetElement worksheet = new WorksheetElement(sheetName);
            TableElement excelTable = new TableElement(workbook);

            worksheet.Table = excelTable;
            workbook.Worksheets.Add(worksheet);

            // Outside hierarchy mode the columns follow AddColumnElements. In hierarchy mode every
            // column not hidden by grouping is defined, and hidden ones are only flagged when
            // ExportAsHidden is set.
            if (!this.exportHierarchy)
            {
                AddColumnElements(radGridView, excelTable);
            }
            else
            {
                for (int i = 0; i < this.radGridView.ColumnCount; i++)
                {
                    if (this.radGridView.Columns[i].IsGrouped && !this.radGridView.ShowGroupedColumns)
                    {
                        continue;
                    }

                    ColumnElement tempCol = new ColumnElement();
                    this.SetExcelColumnElementWidth(tempCol, this.radGridView.Columns[i].Width);

                    if (!this.radGridView.Columns[i].IsVisible && this.hiddenColumnOption == HiddenOption.ExportAsHidden)
                    {
                        tempCol.Attributes.Add("ss:Hidden", "1");
                    }

                    excelTable.Columns.Add(tempCol);
                }
            }

            // The event is raised before the name gets its number; the index passed is the sheet's
            // position in the workbook.
            ExcelTableCreatedEventArgs eventArg = new ExcelTableCreatedEventArgs(excelTable, workbook.Worksheets.IndexOf(worksheet));
            this.OnExcelTableCreated(eventArg);

            currentSheet++;
            if (currentSheet > 1)
            {
                worksheet.Name += currentSheet;
            }

            return worksheet;
        }

        /// <summary>
        /// Adds one column element for each grid column that passes the same grouped and hidden
        /// filters that CreateRowElement and GetVisibleColumnCount apply.
        /// </summary>
        private void AddColumnElements(RadGridView grid, TableElement excelTable)
        {
            for (int i = 0; i < grid.ColumnCount; i++)
            {
                if (grid.Columns[i].IsGrouped && !grid.ShowGroupedColumns)
                {
                    continue;
                }

                if (grid.Columns[i].IsVisible || this.hiddenColumnOption != HiddenOption.DoNotExport)
                {
                    ColumnElement excelColumn = CreateColumnElement(grid.Columns[i]);

                    excelTable.Columns.Add(excelColumn);
                }
            }
        }


        /// <summary>
        /// The width is clamped by SetExcelColumnElementWidth; a hidden column that reaches here is
        /// kept and, with ExportAsHidden, flagged ss:Hidden.
        /// </summary>
        private ColumnElement CreateColumnElement(GridViewColumn gridColumn)
        {
            ColumnElement excelColumnElement = new ColumnElement();

            this.SetExcelColumnElementWidth(excelColumnElement, gridColumn.Width);
            if (!gridColumn.IsVisible && this.hiddenColumnOption == HiddenOption.ExportAsHidden)
            {
                excelColumnElement.Attributes.Add("ss:Hidden", "1");
            }
            return excelColumnElement;
        }
        #endregion

        #region Write Methods

        private void FileWriteElement(FileStream fileStream, ElementBase excelElement)
        {
            this.FileWriteElement(fileStream, excelElement, 0);
        }

        /// <summary>
        /// Renders the element to text, drops the last cutLastSymbols characters, encodes the rest
        /// with the Encoding property and writes it at the stream's current position.
        /// </summary>
        private void FileWriteElement(FileStream fileStream, ElementBase excelElement, int cutLastSymbols)
        {
            StringBuilder sb = new StringBuilder();
            excelElement.Render(sb);
            string data = sb.ToString(0, sb.Length - cutLastSymbols);
            byte[] bytes = this.GetBytes(data);
            fileStream.Write(bytes, 0, bytes.Length);
        }

        #endregion

        /// <summary>
        /// All output text passes through here, so the Encoding property applies equally to rows,
        /// headers and closing tags.
        /// </summary>
        private byte[] GetBytes(string s)
        {
            byte[] result = Encoding.GetBytes(s);
            return result;
        }
        #endregion

        /// <summary>
        /// Method called by delegate execution.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        public void RunExport(string fileName)
        {
            // When called off the grid's thread, the export is run through Invoke and executes
            // synchronously on the UI thread; the flag makes the row loop pump messages in the
            // meantime.
            if (this.radGridView.InvokeRequired)
            {
                this.applicationDoEvents = true;
                this.radGridView.Invoke(new RunExportCallback(this.RunExportCall), new object[] { fileName });
            }
            else
            {
                this.RunExportCall(fileName);
            }
        }

        private delegate void RunExportCallback(string fileName);

        void RunExportCall(string fileName)
        {
            // Validation and selection events are suspended for the whole export, so clearing
            // CurrentRow and switching paging do not reach their handlers; the finally block
            // resumes the same six events.
            EventDispatcher eventDispatcher = this.radGridView.MasterTemplate.EventDispatcher;
            eventDispatcher.SuspendEvent(EventDispatcher.CellValidating);
            eventDispatcher.SuspendEvent(EventDispatcher.CellValidated);
            eventDispatcher.SuspendEvent(EventDispatcher.RowValidating);
            eventDispatcher.SuspendEvent(EventDispatcher.RowValidated);
            eventDispatcher.SuspendEvent(EventDispatcher.SelectionChanging);
            eventDispatcher.SuspendEvent(EventDispatcher.SelectionChanged);

            // The current row, scroll positions and paging state are captured so the finally block
            // can restore the grid's view.
            GridViewRowInfo info = this.radGridView.CurrentRow;
            int vScrollValue = this.radGridView.TableElement.VScrollBar.Value;
            int hScrollValue = this.radGridView.TableElement.HScrollBar.Value;
            bool enablePaging = this.radGridView.EnablePaging;
            int pageIndex = this.radGridView.MasterTemplate.PageIndex;
            this.radGridView.CurrentRow = null;
            this.radGridView.TableElement.SuspendLayout();
            // With AllPages, paging is turned off so the traverser can reach rows on every page.
            if (this.radGridView.EnablePaging && this.pagingExportOption == PagingExportOption.AllPages)
            {
                this.radGridView.EnablePaging = false;
            }
            try
            {
                // The extension is replaced, not appended: "report.txt" with fileExtension ".xls"
                // becomes "report.xls" in the same directory.
                fileName = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty,
                            Path.GetFileNameWithoutExtension(fileName) + "." + this.fileExtension.TrimStart(new char[] { '.' }));
                if (this.sheetName == null || this.sheetName == string.Empty)
                {
                    this.sheetName = "Sheet";
                }

                //Excel Classes
                WorkBookElement workBookElement = new WorkBookElement();
                // FileMode.Create truncates an existing file. Nothing precedes the first worksheet
                // on disk until FinishXmlFile prepends the header.
                FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite, 32768, false);

                // The stream is disposed before FinishXmlFile runs, which matters because that
                // method reopens the file by name with FileShare.None.
                using (fileStream)
                {
                    int numSheets = 0;
                    int rows = 0;
                    //add first sheet
                    WorksheetElement worksheetElement = AddWorkSheet(workBookElement, this.sheetName, ref numSheets);
                    // 20 characters are cut from the rendered sheet, the same length as
                    // "</Table></Worksheet>", which is written when the sheet is closed.
                    FileWriteElement(fileStream, worksheetElement, 20);

                    // The providers are captured after the first sheet is written but before any
                    // row is built, because CreateRowElement depends on them.
                    this.rowProvider = (RowElementProvider)this.radGridView.TableElement.RowElementProvider;
                    this.cellProvider = (CellElementProvider)this.radGridView.TableElement.CellElementProvider;

                    ExportGridTraverser gridTraverser = new ExportGridTraverser(this.radGridView.MasterView);
                    gridTraverser.ProcessHierarchy = this.exportHierarchy;

                    while (gridTraverser.MoveNext())
                    {
                        if (this.applicationDoEvents)
                        {
                            // Pumps pending UI messages between rows so the application stays
                            // responsive while the export holds the UI thread.
                            System.Windows.Forms.Application.DoEvents();
                        }
                        GridViewRowInfo rowInfo = gridTraverser.Current;

                        GridViewHierarchyRowInfo hierarchyRowInfo = rowInfo as GridViewHierarchyRowInfo;

                        // Only hierarchy rows that own child views are considered. With
                        // SelectViewToExport the handler receives the current view's index, and
                        // whatever index it leaves in ActiveViewIndex chooses the exported view.
                        if (hierarchyRowInfo != null && hierarchyRowInfo.Views.Count > 0)
                        {
                            switch (this.ChildViewExportMode)
                            {
                                case ChildViewExportMode.ExportFirstView:
                                    hierarchyRowInfo.ActiveView = hierarchyRowInfo.Views[0];
                                    break;
                                case ChildViewExportMode.SelectViewToExport:
                                    var args = new ChildViewExportingEventArgs(
                                        hierarchyRowInfo.Views.IndexOf(
                                        hierarchyRowInfo.ActiveView), hierarchyRowInfo);

                                    this.OnChildViewExporting(args);
                                    hierarchyRowInfo.ActiveView = hierarchyRowInfo.Views[args.ActiveViewIndex];
                                    break;
                            }
                        }

                        // Header, data, hierarchy and group rows are exported, plus summary rows
                        // unless summaries are disabled; every other row type is skipped.
                        if ((rowInfo is GridViewTableHeaderRowInfo) ||
                            (rowInfo is GridViewDataRowInfo) ||
                            (rowInfo is GridViewHierarchyRowInfo) ||
                            (rowInfo is GridViewGroupRowInfo) ||
                            ((rowInfo is GridViewSummaryRowInfo) && (this.summariesExportOption != SummariesOption.DoNotExport)))
                        {
                            #region Summaries checks
                            // ExportOnlyTop drops bottom summaries and ExportOnlyBottom drops top
                            // summaries; any other option that passed the filter above exports
                            // both.
                            if (rowInfo is GridViewSummaryRowInfo)
                            {
                                SystemRowPosition rowPosition = ((GridViewSummaryRowInfo)rowInfo).RowPosition;
                                if ((this.summariesExportOption == SummariesOption.ExportOnlyTop) &&
                                    (rowPosition == SystemRowPosition.Bottom))
                                {
                                    continue;
                                }
                                else if ((this.summariesExportOption == SummariesOption.ExportOnlyBottom) &&
                                    (rowPosition == SystemRowPosition.Top))
                                {
                                    continue;
                                }
                            }
                            #endregion


                            // The counter includes header, group and summary rows. With the 65536
                            // limit, the 65537th written row closes the current sheet and starts
                            // the next one, whose column definitions AddWorkSheet builds again.
                            if (rows >= this.sheetMaxRowsNumber)
                            {
                                //</Table> </Worksheet>
                                byte[] suffixBytes = this.GetBytes("</Table></Worksheet>");
                                fileStream.Write(suffixBytes, 0, suffixBytes.Length);

                                worksheetElement = AddWorkSheet(workBookElement, this.sheetName, ref numSheets);
                                //write to file the new sheet details
                                FileWriteElement(fileStream, worksheetElement, 20);
                                rows = 0;
                            }

                            // Hidden rows are skipped only under DoNotExport, and the counter
                            // advances only for rows that are actually written.
                            if (this.IsVisibleRow(rowInfo) || this.hiddenRowOption != HiddenOption.DoNotExport)
                            {
                                RowElement rowElement = CreateRowElement(workBookElement, rowInfo);
                                FileWriteElement(fileStream, rowElement);
                                rows++;
                            }
                        }
                    }
                }

                //Finishing
                FinishXmlFile(fileName, workBookElement);

                // Reports the completed export to the control's usage tracking, after the file has
                // been finished.
                ControlTraceMonitor.TrackAtomicFeature(this.radGridView, "Export", fileName);
            }
            finally
            {
                // The restoration runs even when the export throws, for example on the early-date
                // FormatException from CreateRowElement.
                this.applicationDoEvents = false;

                try
                {
                    this.radGridView.CurrentRow = info;
                }
                catch (NullReferenceException)
                {
                    // it seems the underlying DataTable is missing which raises NullReferenceException when setting CurrentRow
                }
                // Paging is re-enabled only when this export turned it off, and the saved page is
                // selected again.
                if (enablePaging && (this.pagingExportOption == PagingExportOption.AllPages))
                {
                    this.radGridView.EnablePaging = true;
                    this.radGridView.MasterTemplate.MoveToPage(pageIndex);
                }
                // Layout is resumed before the saved scroll positions are written back to the
                // scroll bars.
                this.radGridView.TableElement.ResumeLayout(true, true);
                this.radGridView.TableElement.VScrollBar.Value = vScrollValue;
                this.radGridView.TableElement.HScrollBar.Value = hScrollValue;

                eventDispatcher.ResumeEvent(EventDispatcher.CellValidating);
                eventDispatcher.ResumeEvent(EventDispatcher.CellValidated);
                eventDispatcher.ResumeEvent(EventDispatcher.RowValidating);
                eventDispatcher.ResumeEvent(EventDispatcher.RowValidated);
                eventDispatcher.ResumeEvent(EventDispatcher.SelectionChanging);
                eventDispatcher.ResumeEvent(EventDispatcher.SelectionChanged);

            }

        }

        /// <summary>
        /// A row counts as visible when its own IsVisible is true and, in hierarchy mode, every
        /// ancestor that is a GridViewRowInfo is visible as well. The walk stops at the first
        /// hidden ancestor or at a parent that is not a row.
        /// </summary>
        private bool IsVisibleRow(GridViewRowInfo gridRowInfo)
        {
            bool isVisible = gridRowInfo.IsVisible;

            if (this.exportHierarchy)
            {
                if (isVisible)
                    do
                    {
                        gridRowInfo = gridRowInfo.Parent as GridViewRowInfo;
                        if (gridRowInfo != null)
                        {
                            isVisible &= gridRowInfo.IsVisible;
                        }
                    }
                    while ((gridRowInfo != null) && (isVisible != false));
            }

            return isVisible;
        }
        /// <summary>
        /// Creates an excel row and adds it to an excel table.
        /// NOTE! This method serves the puporse of adding a summary row for example. It doesn't 
        /// support additional formatting.
        /// </summary>
        /// <param name="excelTableElement">The element where the row will be added</param>
        /// <param name="rowHeight">Row's height</param>
        /// <param name="cellValues">An array of cell values. The count of the array must correspond to the count of the columns.
        /// </param>
        public SingleStyleElement AddCustomExcelRow(TableElement excelTableElement, int rowHeight
             , params object[] cellValues)
        {
            // Custom rows always get a new style id, registered without the equality check that
            // AddStyleElement performs. The returned style is the registered instance, so the
            // caller can set its formatting after the call.
            string idString = $"CustomRow{this.styleIDNum}";
            SingleStyleElement styleElement = new SingleStyleElement(idString);
            RowElement insRow = new RowElement();
            SetExcelRowElementHeight(insRow, rowHeight);
            for (int i = 0; i < cellValues.Length; i++)
            {
                CellElement ce = new CellElement();
                // A null value leaves the cell's data at its default.
                if (cellValues[i] != null)
                {
                    ce.Data.DataItem = cellValues[i];
                }

                // Only the last value's cell is merged, across the remaining columns. With 5 table
                // columns and 3 values, i is 2 and MergeAcross is 5 - 3 = 2, so the third cell
                // covers columns three to five.
                if (i == cellValues.Length - 1)
                {
                    ce.MergeAcross = excelTableElement.Columns.Count - (i + 1);
                }

                ce.StyleValue = idString;
                insRow.Cells.Add(ce);
            }
            // When called from an ExcelTableCreated handler, the row belongs to the table before
            // RunExportCall renders the worksheet, so it lands ahead of the grid rows.
            excelTableElement.Rows.Add(insRow);
            excelTableElement.Workbook.Styles.Add(styleElement);
            this.styleIDNum++;

            return styleElement;
        }

        /// <summary>
        /// Counts the columns that pass the hidden and grouped filters; CreateRowElement uses the
        /// count to set the span of a group row's merged cell.
        /// </summary>
        private int GetVisibleColumnCount()
        {
            int count = 0;
            foreach (GridViewDataColumn column in radGridView.Columns)
            {
                if (this.hiddenColumnOption == HiddenOption.DoNotExport && !column.IsVisible)
                {
                    continue;
                }
                if (this.radGridView.ShowGroupedColumns == false && column.IsGrouped)
                {
                    continue;
                }
                ++count;
            }
            return count;
        }
    }
}

/*
 * Exports a RadGridView to a PDF file in four stages. First the grid is built into an HTML table
 * with ExportToHTML. That table is wrapped in an XHTML document and checked with an XML parse,
 * then run through an embedded XSLT stylesheet to produce XSL-FO, which the Apoc driver renders to
 * PDF. ExportToPDF holds the settings, copies them onto the HTML helper, re-raises its events, and
 * freezes grid state (current row, scroll, paging, validation and selection events) for the length
 * of the export, restoring it in a finally block. TableViewExporter carries out the XHTML, XSL-FO
 * and PDF stages, and GridPdfExportException reports XHTML that fails to parse.
 */
namespace Telerik.WinControls.UI.Export
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.Export.HTML;

    /// <summary>
    /// Most options are write-only properties whose values sit in fields until RunExportCall copies
    /// them onto ExportToHTML or passes them to TableViewExporter; RunExport is the entry point.
    /// </summary>
    public class ExportToPDF:Telerik.WinControls.Export.IExportGridTo 
    {
        /// <summary>
        /// Replaces whatever extension the caller's file name has; it is not appended to it.
        /// </summary>
        private string fileExtension = "pdf";
        private RadGridView radGridView;
        private bool exportVisualSettings;
        private bool exportHierarchy;
        private SummariesOption summariesExportOption;
        /// <summary>
        /// Hidden columns and rows are left out unless these are changed.
        /// </summary>
        private HiddenOption hiddenColumnOption = HiddenOption.DoNotExport;
        private HiddenOption hiddenRowOption = HiddenOption.DoNotExport;
        private PagingExportOption pagingExportOption;
        private ChildViewExportMode childViewExportMode;
        /// <summary>
        /// Stays null unless PdfExportSettings is read or set; RunExportCall hands this field, not
        /// the property, to PdfExportRender.
        /// </summary>
        private ExportSettings.PDF pdfExportSettings;
        private string pageTitle = string.Empty;
        private int borderThickness;
        private float scale = 1.0f;
        /// <summary>
        /// True by default, which also makes RunExportCall read PdfExportSettings and so creates
        /// the settings object.
        /// </summary>
        private bool fitToPage = true;
        private System.Text.Encoding encoding;
        private Font font;

        public bool ExportHierarchy
        {
            set
            {
                exportHierarchy = value;
            }
        }

        public bool FitToPageWidth
        {
            set
            {
                fitToPage = value;
            }
        }
        
        /// <summary>
        /// Reading this creates default settings on first use, so later changes to the returned
        /// object reach the export.
        /// </summary>
        public ExportSettings.PDF PdfExportSettings
        {
            get
            {
                if (pdfExportSettings == null)
                {
                    pdfExportSettings = new ExportSettings.PDF();
                }

                return pdfExportSettings;
            }

            set
            {
                pdfExportSettings = value;
            }
        }

        public SummariesOption SummariesExportOption
        {
            set
            {
                summariesExportOption = value;
            }
        }

        public HiddenOption HiddenColumnOption
        {
            set
            {
                hiddenColumnOption = value;
            }
        }

        public HiddenOption HiddenRowOption
        {
            set
            {
                hiddenRowOption = value;
            }
        }

        public PagingExportOption PagingExportOption
        {
            set
            {
                pagingExportOption = value;
            }
        }

        public ChildViewExportMode ChildViewExportMode
        {
            get
            {
                return childViewExportMode;
            }
            set
            {
                childViewExportMode = value;
            }
        }

        public RadGridView RadGridViewToExport
        {
            set
            {
                radGridView = value;
            }
        }

        public string FileExtension
        {
            set
            {
                fileExtension = value;
            }
        }

        public string PageTitle
        {
            set
            {
                pageTitle = value;
            }
        }

        [DefaultValue(false)]
        public bool ExportVisualSettings
        {
            set
            {
                exportVisualSettings = value;
            }
        }

        public int TableBorderThickness
        {
            set
            {
                borderThickness = value;
            }
        }

        public float Scale
        {
            set
            {
                scale = value;
            }
        }

        public Font Font
        {
            set
            {
                font = value;
            }
        }

        public Encoding Encoding
        {
            get
            {
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        /// <summary>
        /// The grid can also be replaced later through RadGridViewToExport.
        /// </summary>
        public ExportToPDF(RadGridView gridToExport)
        {
            radGridView = gridToExport;
        }

        public event ChildViewExportingEventHandler ChildViewExporting;

        /// <summary>
        /// Re-raises the helper's event with this exporter as sender, so subscribers see
        /// ExportToPDF rather than ExportToHTML.
        /// </summary>
        private void exportHelper_ChildViewExporting(object sender, ChildViewExportingEventArgs e)
        {
            if (ChildViewExporting != null)
            {
                ChildViewExporting(this, e);
            }
        }

        public event HTMLCellFormattingEventHandler HTMLCellFormatting;

        /// <summary>
        /// Unlike the child-view handler, this passes the helper's own sender through unchanged.
        /// </summary>
        private void exportHelper_HTMLCellFormatting(object sender, HTMLCellFormattingEventArgs e)
        {
            if (HTMLCellFormatting != null)
            {
                HTMLCellFormatting(sender, e);
            }
        }

        /// <summary>
        /// Set to true only when RunExport has to marshal onto the grid's thread, and handed by
        /// reference to CreateHtmlTableElement.
        /// </summary>
        private bool application_doEvents = false;
        private delegate void RunExportCallback(string fileName);
        /// <summary>
        /// When called off the grid's thread, Invoke runs RunExportCall on that thread and blocks
        /// until it finishes, so exceptions surface through Invoke.
        /// </summary>
        public void RunExport(string fileName)
        {
            if (radGridView.InvokeRequired)
            {
                application_doEvents = true;
                radGridView.Invoke(new RunExportCallback(this.RunExportCall), new object[] { fileName });
                return;
            }
            this.RunExportCall(fileName);
        }
        /// <summary>
        /// Can be called directly only from the grid's own thread. All grid changes made here are
        /// undone in the finally block, even when rendering throws.
        /// </summary>
        public  void RunExportCall(string fileName)
        {
            EventDispatcher dispatcher = radGridView.MasterTemplate.EventDispatcher;
            // Clearing CurrentRow and switching paging would otherwise fire validation and
            // selection handlers in user code; the finally block resumes the same six events.
            dispatcher.SuspendEvent(EventDispatcher.CellValidating);
            dispatcher.SuspendEvent(EventDispatcher.CellValidated);
            dispatcher.SuspendEvent(EventDispatcher.RowValidating);
            dispatcher.SuspendEvent(EventDispatcher.RowValidated);
            dispatcher.SuspendEvent(EventDispatcher.SelectionChanging);
            dispatcher.SuspendEvent(EventDispatcher.SelectionChanged);

            // Grid state captured here is what the finally block puts back.
            GridViewRowInfo currentRow = radGridView.CurrentRow;
            int vScrollValue = radGridView.TableElement.VScrollBar.Value;
            int hScrollValue = radGridView.TableElement.HScrollBar.Value;
            bool enablePaging = radGridView.EnablePaging;
            int pageIndex = radGridView.MasterTemplate.PageIndex;

            radGridView.CurrentRow = null;
            radGridView.TableElement.SuspendLayout();

            // With AllPages, paging is switched off so every row is in the view being exported;
            // other options export only the current page.
            if (radGridView.EnablePaging && pagingExportOption == PagingExportOption.AllPages)
            {
                radGridView.EnablePaging = false;
            }
            try
            {
                // For "C:\out\grid.txt" with the default extension the result is
                // "C:\out\grid.pdf"; a bare "grid" becomes "grid.pdf", since a null directory is
                // replaced by an empty string.
                fileName = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty, Path.GetFileNameWithoutExtension(fileName) + "." + fileExtension);

                int visibleColumnsCount = 0;
                foreach (GridViewColumn column in radGridView.Columns)
                {
                    if (column.IsVisible)
                    {
                        visibleColumnsCount++;
                    }
                }

                // The helper fills this table; its border thickness and vertical-align style go
                // into the rendered markup.
                TableElement htmlTableElement = new TableElement();
                htmlTableElement.Styles.Add("vertical-align", "middle");
                htmlTableElement.BorderThickness = this.borderThickness;

                ExportToHTML exportHelper = new ExportToHTML(radGridView);
                exportHelper.ExportHierarchy = this.exportHierarchy;
                exportHelper.ExportVisualSettings = this.exportVisualSettings;
                exportHelper.SummariesExportOption = this.summariesExportOption;
                exportHelper.HiddenColumnOption = this.hiddenColumnOption;
                exportHelper.HiddenRowOption = this.hiddenRowOption;
                exportHelper.Scale = this.scale;
                exportHelper.Font = this.font;
                exportHelper.Encoding = this.encoding;
                // Images are not exported into the table handed to the PDF pipeline.
                exportHelper.ExportImages = false;

                if (this.fitToPage)
                {
                    // The usable width is page width minus both side margins, e.g. 210 - 10 - 10 =
                    // 190, in the same units that AddXhtmlToXslFoTransformParameters writes as mm.
                    exportHelper.FitWidthSize = PdfExportSettings.PageWidth - PdfExportSettings.PageLeftMargin - PdfExportSettings.PageRightMargin;
                }

                // Subscribed per export on a new helper, so handlers do not pile up across calls.
                exportHelper.ChildViewExporting += new ChildViewExportingEventHandler(exportHelper_ChildViewExporting);
                exportHelper.HTMLCellFormatting += new HTMLCellFormattingEventHandler(exportHelper_HTMLCellFormatting);

                exportHelper.CreateHtmlTableElement(htmlTableElement, ref application_doEvents);

                // FileMode.Create overwrites an existing file; the stream is closed once rendering
                // returns or throws.
                using (Stream exportStream = new FileStream(fileName, FileMode.Create))
                {
                    TableViewExporter tvExporter = new TableViewExporter();
                    // If the settings field is still null, PdfExportRender uses renderer and
                    // stylesheet defaults for page size, margins and metadata.
                    tvExporter.PdfExportRender(this.pageTitle, htmlTableElement, exportStream, this.pdfExportSettings);
                    Telerik.WinControls.Analytics.ControlTraceMonitor.TrackAtomicFeature(this.radGridView, "Export", fileName);
                }
                return;
            }
            finally
            {
                try
                {
                    // A NullReferenceException while restoring the row is ignored, so the
                    // remaining restore steps still run.
                    radGridView.CurrentRow = currentRow;
                }
                catch(System.NullReferenceException)
                {
                    
                }
                

                // Uses the paging state captured before the export, so paging is only turned back
                // on if this method turned it off.
                if (enablePaging && pagingExportOption == PagingExportOption.AllPages)
                {
                    radGridView.EnablePaging = true;
                    // Re-enabling paging alone would not return to the user's page, so the saved
                    // index is moved to explicitly.
                    radGridView.MasterTemplate.MoveToPage(pageIndex);
                }

                // Layout resumes before the saved scroll positions are reapplied.
                radGridView.TableElement.ResumeLayout(true, true);
                radGridView.TableElement.VScrollBar.Value = vScrollValue;
                radGridView.TableElement.HScrollBar.Value = hScrollValue;

                // Resumed in the same order the events were suspended.
                dispatcher.ResumeEvent(EventDispatcher.CellValidating);
                dispatcher.ResumeEvent(EventDispatcher.CellValidated);
                dispatcher.ResumeEvent(EventDispatcher.RowValidating);
                dispatcher.ResumeEvent(EventDispatcher.RowValidated);
                dispatcher.ResumeEvent(EventDispatcher.SelectionChanging);
                dispatcher.ResumeEvent(EventDispatcher.SelectionChanged);
            }
        }
    }

    /// <summary>
    /// Turns a filled TableElement into PDF bytes on a stream; PdfExportRender is its only public
    /// step and calls the private helpers below.
    /// </summary>
    internal class TableViewExporter
    {
        /// <summary>
        /// With null settings the options are left exactly as passed in. The ref lets a null
        /// options object be replaced by a new one.
        /// </summary>
        private void ConfigurePdfOptions(ExportSettings.PDF pdfExportSettings, ref Telerik.Apoc.Render.Pdf.PdfRendererOptions pdfRendererOptions)
        {
            if (pdfExportSettings == null) { return; }
            if (pdfRendererOptions == null)
            {
                pdfRendererOptions = new Telerik.Apoc.Render.Pdf.PdfRendererOptions();
            }

            pdfRendererOptions.FontType = pdfExportSettings.FontType;
            pdfRendererOptions.EnableAdd = pdfExportSettings.EnableAdd;
            pdfRendererOptions.EnableCopy = pdfExportSettings.EnableCopy;
            pdfRendererOptions.EnableModify = pdfExportSettings.EnableModify;
            pdfRendererOptions.EnablePrinting = pdfExportSettings.EnablePrinting;

            // Metadata strings are copied only when non-empty, so empty settings leave the
            // renderer's own values in place.
            if (!string.IsNullOrEmpty(pdfExportSettings.Author))
            { pdfRendererOptions.Author = pdfExportSettings.Author;}
            if (!string.IsNullOrEmpty(pdfExportSettings.Title))
            { pdfRendererOptions.Title = pdfExportSettings.Title; }
            if (!string.IsNullOrEmpty(pdfExportSettings.Subject))
            { pdfRendererOptions.Subject = pdfExportSettings.Subject; }
            if (!string.IsNullOrEmpty(pdfExportSettings.Creator))
            { pdfRendererOptions.Creator = pdfExportSettings.Creator; }
            if (!string.IsNullOrEmpty(pdfExportSettings.Producer))
            { pdfRendererOptions.Producer = pdfExportSettings.Producer; }
            foreach (string keyword in pdfExportSettings.Keywords)
            { pdfRendererOptions.AddKeyword(keyword); }
        }

        /// <summary>
        /// Each page size or margin greater than zero becomes a stylesheet parameter formatted as
        /// millimetres, e.g. PageWidth 210 gives "210mm"; zero or negative values add nothing, so
        /// that parameter keeps the stylesheet's own value.
        /// </summary>
        private void AddXhtmlToXslFoTransformParameters(ExportSettings.PDF pdfExportSettings, ref XsltArgumentList xsltArgs)
        {
            if (pdfExportSettings == null) { return; }

            if (xsltArgs == null)
            {
                xsltArgs = new XsltArgumentList();
            }
            if (pdfExportSettings.PageWidth > 0)
            { xsltArgs.AddParam("page-width", "", String.Format("{0}mm", pdfExportSettings.PageWidth)); }
            if (pdfExportSettings.PageHeight > 0)
            { xsltArgs.AddParam("page-height", "", String.Format("{0}mm", pdfExportSettings.PageHeight)); }
            if (pdfExportSettings.PageTopMargin > 0)
            { xsltArgs.AddParam("page-margin-top", "", String.Format("{0}mm", pdfExportSettings.PageTopMargin)); }
            if (pdfExportSettings.PageBottomMargin > 0)
            { xsltArgs.AddParam("page-margin-bottom", "", String.Format("{0}mm", pdfExportSettings.PageBottomMargin)); }
            if (pdfExportSettings.PageLeftMargin > 0)
            { xsltArgs.AddParam("page-margin-left", "", String.Format("{0}mm", pdfExportSettings.PageLeftMargin)); }
            if (pdfExportSettings.PageRightMargin > 0)
            { xsltArgs.AddParam("page-margin-right", "", String.Format("{0}mm", pdfExportSettings.PageRightMargin)); }
            if (pdfExportSettings.PageHeaderMargin > 0)
            { xsltArgs.AddParam("page-header-margin", "", String.Format("{0}mm", pdfExportSettings.PageHeaderMargin)); }
            if (pdfExportSettings.PageFooterMargin > 0)
            { xsltArgs.AddParam("page-footer-margin", "", String.Format("{0}mm", pdfExportSettings.PageFooterMargin)); }

        }

        /// <summary>
        /// Reads the whole embedded entity DTD as text so it can be inlined into the XHTML
        /// document.
        /// </summary>
        private string GetXhtmlEntitiesDtd()
        {
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            using (Stream dtdStream = currentAssembly.GetManifestResourceStream("TelerikData.GridExport.PDF.XSLTransform.XhtmlEntities.dtd"))
            {
                using (TextReader dtdReader = new StreamReader( dtdStream))
                {
                    return dtdReader.ReadToEnd();
                }
            }
        }

        internal static string EscapeAmpersands(string input)
        {
            // Escapes every & that does not already start an entity or character reference, so "A
            // & B" becomes "A &amp; B" while "&nbsp;" and "&#160;" stay as they are. Without this
            // a bare & in cell text makes LoadXml throw.
            return System.Text.RegularExpressions.Regex.Replace(input, @"&(?![#0-9a-zA-Z]+;)", @"&amp;");
        }

        /// <summary>
        /// Runs the stages in order: render the table to a string, escape ampersands, wrap and
        /// parse it as XHTML, transform it to XSL-FO, then render the PDF. The output stream is
        /// written to but not closed here.
        /// </summary>
        public void PdfExportRender(string pageTitle, TableElement htmlTableElement, Stream outputStream, ExportSettings.PDF pdfExportSettings)
        {
            // A font-family style is dropped only when it is exactly this value; any other font
            // stays on the table.
            if (htmlTableElement.Styles.Contains("font-family") && htmlTableElement.Styles["font-family"] == "Microsoft Sans Serif")
            {
                htmlTableElement.Styles.Remove("font-family");
            }

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, no external DTD or resource is fetched during LoadXml, which is
            // why the entity DTD is inlined below.
            xmlDoc.XmlResolver = null;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            htmlTableElement.Render(sb);
            String htmlTable = sb.ToString();
            // Escaping runs before the wrapper is added, so only the table markup is affected.
            htmlTable = EscapeAmpersands(htmlTable);
            
            // get XhtmlEntities.dtd:
            string XhtmlEntitiesDtd = GetXhtmlEntitiesDtd();
            // Wraps the rendered table in a full XHTML document with the entity DTD inlined, so
            // named entities such as &nbsp; resolve during LoadXml even though XmlResolver is null
            // and no external DTD can be fetched. pageTitle is XML-escaped before it goes in.
            htmlTable = String.Format(
                @"<?xml version=""1.0"" encoding=""utf-8""?>
                {0}
                    <html xmlns=""http://www.w3.org/1999/xhtml"" 
                      xmlns:fo=""http://www.w3.org/1999/XSL/Format"">
                <head>
                    <title>{2}</title>
                </head>
                    <body>{1}</body>
                </html>", XhtmlEntitiesDtd, htmlTable, System.Security.SecurityElement.Escape(pageTitle));
            try
            {
                xmlDoc.LoadXml(htmlTable);
            }
            catch (System.Xml.XmlException ex)
            {
                // XmlException line numbers start at 1, so LineNumber 3 picks lines[2]; the
                // trimmed text of that line goes into the message.
                string[] lines = System.Text.RegularExpressions.Regex.Split(htmlTable, System.Environment.NewLine);
                string errorLine = lines[ex.LineNumber-1]; 
                string message = "Invalid XHTML. RadGrid has to render correct XHTML in order to export to PDF. Parse error: {0} at line: {1}";
                string newMesage = string.Format(message, ex.Message, errorLine.Trim());
                // Parse failures reach the caller only as this exception type, with the XML
                // exception's message in the text.
                throw new GridPdfExportException(newMesage);
            }
            // XSL transformation
            XslCompiledTransform transform = new XslCompiledTransform(false);
            // The stylesheet is read from an embedded resource into an XmlDocument and compiled
            // from that document.
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            using (Stream xslStream = currentAssembly.GetManifestResourceStream("TelerikData.GridExport.PDF.XSLTransform.xhtml2fo.xsl"))
            {

                XmlDocument xslDoc = new XmlDocument();
                xslDoc.Load(xslStream);
                transform.Load((IXPathNavigable)xslDoc);
            }

            // Collects the XSL-FO text the transform writes, so it can be post-processed before
            // rendering.
            StringWriter stringWriter = new StringWriter();
            {
                XsltArgumentList xsltArgs = new XsltArgumentList();
                // Starts from an empty argument list, so with null settings the transform gets no
                // parameters.
                this.AddXhtmlToXslFoTransformParameters(pdfExportSettings, ref xsltArgs);
                transform.Transform(xmlDoc, xsltArgs, stringWriter);
                // retrieve result
                String foDocument = stringWriter.ToString().Replace("pxpx", "px");
                StringReader stringReader = new StringReader(foDocument);
                foDocument = "";
                Telerik.Apoc.ApocDriver driver = Telerik.Apoc.ApocDriver.Make();
                {
                    // A fresh options object per render, filled from the settings when they are
                    // not null.
                    Telerik.Apoc.Render.Pdf.PdfRendererOptions rendOpts = new Telerik.Apoc.Render.Pdf.PdfRendererOptions();
                    this.ConfigurePdfOptions(pdfExportSettings, ref rendOpts);
                    driver.Options = rendOpts;
                    // The FO text is read from the StringReader and the PDF is written into the
                    // caller's stream.
                    driver.Render(stringReader, outputStream);
                }
            }                      
        }
    }

    /// <summary>
    /// Thrown by PdfExportRender when the generated XHTML cannot be parsed.
    /// </summary>
    public class GridPdfExportException : System.ApplicationException
    {
        public GridPdfExportException(string message)
            : base(message)
        {
            return;
        }
    }
}

using System.Data;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using QuavaTia.Reports_;
using Xunit;

namespace Tests
{
    public class CrystalReportsTests
    {
        // Builds the server's per-user bandwidth report the way its e-mailed report job does
        // (data table and logo table, RowCount parameter, page header texts, Excel export) and
        // reads back what the exported file holds.
        [Fact]
        public void ExportedReportHoldsItsRowsParametersAndTexts()
        {
            DataTable data = new DataTable();
            data.Columns.Add("USERNAME");
            data.Columns.Add("BANDWIDTH", typeof(long));
            data.Rows.Add("alice", 1024L);
            data.Rows.Add("bob, jr", 2048L);
            DataTable logo = new DataTable();
            logo.Columns.Add("LOGO", typeof(byte[]));
            logo.Rows.Add(new byte[] { 1, 2, 3 });

            BWHSUMUSER report = new BWHSUMUSER();
            report.Database.Tables[0].SetDataSource(data);
            report.Database.Tables[1].SetDataSource(logo);
            ParameterDiscreteValue rowCount = new ParameterDiscreteValue();
            rowCount.Value = 10;
            report.ParameterFields["RowCount"].CurrentValues.Add(rowCount);
            Section header = report.PageHeaderSection1;
            ((TextObject)header.ReportObjects["txtTitle"]).Text = "Daily Bandwidth Usage by Users";
            ((TextObject)header.ReportObjects["txtDateRange"]).Text = "01/01/2026 - 01/31/2026";
            ((TextObject)header.ReportObjects["lblTimeRange"]).ObjectFormat.EnableSuppress = true;
            report.PrintOptions.PaperSize = PaperSize.PaperLetter;
            report.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

            string path = Path.Combine(Path.GetTempPath(), "crystal-bwhsumuser.xls");
            File.Delete(path);
            report.ExportToDisk(ExportFormatType.Excel, path);

            string[] lines = File.ReadAllLines(path);
            Assert.Equal("BWHSUMUSER.rpt", lines[0]);
            Assert.Contains("txtTitle,Daily Bandwidth Usage by Users", lines);
            Assert.Contains("txtDateRange,01/01/2026 - 01/31/2026", lines);
            Assert.DoesNotContain(lines, l => l.StartsWith("lblTimeRange"));
            Assert.Contains("RowCount,10", lines);
            Assert.Contains("USERNAME,BANDWIDTH", lines);
            Assert.Contains("alice,1024", lines);
            Assert.Contains("\"bob, jr\",2048", lines);
            Assert.Contains("(3 bytes)", lines);
            Assert.Equal(2, report.Rows.Count);
        }
    }
}

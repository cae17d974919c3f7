// Stands in for CrystalDecisions.Windows.Forms.CrystalReportViewer of the Crystal Reports
// runtime: shows the report it is given as a plain read-only grid, one line of cells per row of
// the plain rendering (see ReportRenderer).
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private object reportSource;

        public CrystalReportViewer()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.ColumnHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            Controls.Add(grid);
        }

        public bool DisplayGroupTree { get; set; }
        public bool EnableDrillDown { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                ShowReport(value as ReportDocument);
            }
        }

        private void ShowReport(ReportDocument report)
        {
            grid.Rows.Clear();
            grid.Columns.Clear();
            if (report == null)
                return;
            List<List<string>> lines = ReportRenderer.Lines(report);
            int width = 1;
            foreach (List<string> line in lines)
                if (line.Count > width)
                    width = line.Count;
            for (int i = 0; i < width; i++)
                grid.Columns.Add("c" + i, "");
            foreach (List<string> line in lines)
                grid.Rows.Add(line.ToArray());
        }
    }
}

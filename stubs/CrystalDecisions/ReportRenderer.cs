// Stands in for the rendering of the Crystal Reports engine: lays a report out as plain lines
// of cells (its name, the text objects that are not suppressed, the parameter values, then each
// data table with its column names and rows), for the viewer and for ExportToDisk. Excel comes
// out comma-separated (CSV), every other format tab-separated text.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    internal static class ReportRenderer
    {
        internal static string Render(ReportDocument report, ExportFormatType format)
        {
            string separator = format == ExportFormatType.Excel ? "," : "\t";
            StringBuilder text = new StringBuilder();
            foreach (List<string> line in Lines(report))
            {
                List<string> cells = new List<string>();
                foreach (string cell in line)
                    cells.Add(format == ExportFormatType.Excel ? Quote(cell) : cell.Replace('\t', ' ').Replace("\r", "").Replace('\n', ' '));
                text.Append(string.Join(separator, cells.ToArray())).Append("\r\n");
            }
            return text.ToString();
        }

        internal static List<List<string>> Lines(ReportDocument report)
        {
            List<List<string>> lines = new List<List<string>>();
            lines.Add(new List<string> { report.Title });
            foreach (Section section in report.ReportDefinition.Sections.Items)
                foreach (ReportObject item in section.ReportObjects.Items)
                {
                    TextObject textObject = item as TextObject;
                    if (textObject != null && !item.ObjectFormat.EnableSuppress)
                        lines.Add(new List<string> { item.Name, textObject.Text });
                }
            foreach (ParameterField field in report.ParameterFields.Items)
            {
                List<string> line = new List<string> { field.Name };
                foreach (ParameterValue value in field.CurrentValues)
                {
                    ParameterDiscreteValue discrete = value as ParameterDiscreteValue;
                    line.Add(discrete == null ? "" : Cell(discrete.Value));
                }
                lines.Add(line);
            }
            foreach (Table table in report.Database.Tables.Items)
            {
                if (table.Data == null)
                    continue;
                lines.Add(new List<string>());
                List<string> header = new List<string>();
                foreach (DataColumn column in table.Data.Columns)
                    header.Add(column.ColumnName);
                lines.Add(header);
                foreach (DataRow row in table.Data.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    List<string> cells = new List<string>();
                    foreach (object cell in row.ItemArray)
                        cells.Add(Cell(cell));
                    lines.Add(cells);
                }
            }
            return lines;
        }

        private static string Cell(object value)
        {
            if (value == null || value is DBNull)
                return "";
            byte[] bytes = value as byte[];
            if (bytes != null)
                return "(" + bytes.Length + " bytes)";
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : value.ToString();
        }

        private static string Quote(string cell)
        {
            if (cell.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return cell;
            return "\"" + cell.Replace("\"", "\"\"") + "\"";
        }
    }
}

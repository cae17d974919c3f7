/*
 * Holds name/value pairs as a two-column table of Param and Value text. The constructor creates
 * the columns, and InsertParam appends one row per call without checking for duplicates.
 */
using System.Data;

namespace MelreTec
{
    public class obviTor : DataTable
    {
        public obviTor()
        {
            DataColumn cColumn = new DataColumn("Param");
            DataColumn cColumn1 = new DataColumn("Value");

            Columns.Add(cColumn);
            Columns.Add(cColumn1);
        }

        public void InsertParam(string slParam, string slValue)
        {
            DataRow nRow = null;

            nRow = NewRow();

            nRow["Param"] = slParam;
            nRow["Value"] = slValue;

            Rows.Add(nRow);
        }
    }
}

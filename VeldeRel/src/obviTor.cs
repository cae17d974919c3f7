/*
 * A DataTable with two string columns, Param and Value, used as an ordered list of
 * stored-procedure parameters; InsertParam appends one row for each parameter.
 */
using System.Data;

namespace VeldeRel
{
    public class obviTor : DataTable
    {
        public obviTor()
        {
            DataColumn objColParam = new DataColumn("Param");
            DataColumn objColValue = new DataColumn("Value");
            Columns.Add(objColParam);
            Columns.Add(objColValue);
        }

        public void InsertParam(string slParam, string slValue)
        {
            DataRow objRow = null;

            objRow = NewRow();

            objRow["Param"] = slParam;
            objRow["Value"] = slValue;

            Rows.Add(objRow);
        }
    }
}

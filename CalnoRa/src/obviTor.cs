using System.Data;

namespace CalnoRa
{
    /// <summary>
    /// Two-column string table of Param and Value pairs: the parameters cwDB hands to a stored
    /// procedure.
    /// </summary>
    public class obviTor : DataTable
    {
        public obviTor()
        {
            this.Columns.Add(new DataColumn("Param"));
            this.Columns.Add(new DataColumn("Value"));
        }

        public void InsertParam(string slParam, string slValue)
        {
            DataRow drParam = NewRow();
            drParam["Param"] = slParam;
            drParam["Value"] = slValue;
            Rows.Add(drParam);
        }
    }
}

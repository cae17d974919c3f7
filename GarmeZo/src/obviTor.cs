/*
 * A DataTable holding string Param/Value pairs. The constructor adds the two columns, and
 * InsertParam appends one row per call without checking for a repeated Param name.
 */
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using FirebirdSql.Data.FirebirdClient;

namespace GarmeZo
{
    public class obviTor : DataTable
    {
        public obviTor()
        {

            DataColumn dtParam = new DataColumn("Param");
            DataColumn dtValue = new DataColumn("Value");

            this.Columns.Add(dtParam);
            this.Columns.Add(dtValue);
        }

        public void InsertParam(string slParam, string slValue)
        {

            DataRow drParam = null;

            drParam = NewRow();
            drParam["Param"] = slParam;
            drParam["Value"] = slValue;

            Rows.Add(drParam);


        }

    }

}

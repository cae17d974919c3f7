/*
 * A two-column DataTable of string pairs: the constructor creates the Param and Value columns,
 * which InsertParam then fills with one new row per call.
 */
using System.Data;

namespace DBCompression
{	
	public class obviTor : System.Data.DataTable
	{
		public obviTor()
		{
			DataColumn newCol = new DataColumn("Param");
			DataColumn newCol2 = new DataColumn("Value");
			this.Columns.Add(newCol);
			this.Columns.Add(newCol2);
		}
		
		/// <summary>
		/// Nothing checks for an existing parameter, so inserting the same name twice adds two
		/// rows.
		/// </summary>
		public void InsertParam(string slParam, string slValue)
		{
            DataRow newRow = null;
            newRow = this.NewRow();
            newRow["Param"] = slParam;
            newRow["Value"] = slValue;
            this.Rows.Add(newRow);           
		}
	}
}	

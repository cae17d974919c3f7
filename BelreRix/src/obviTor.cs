using System.Data;

namespace BelreRix
{
    /// <summary>
    /// To call SP we should use Datatable as a parameter
    /// To insert into a DataTable we will de-code the fields and query in coding terms example "Col = 'Great' will be Col and Great.
    /// In DB we will handle the input respectively,
    /// 
    /// I knew the Parameters that would be used to call the Particular SP,
    /// Example CHANGE_PWD(login,oldpassword,newpassword) 
    /// here login,oldpassword,newpassowrd are admin defined Parameters
    /// 
    /// </summary>
    public class obviTor : DataTable
    {
        /// <summary>
        /// Both columns take the default string type, so every value reaches the procedure as text.
        /// </summary>
        public obviTor()
        {
            DataColumn Col1 = new DataColumn("Param");
            DataColumn Col2 = new DataColumn("Value");

            this.Columns.Add(Col1);
            this.Columns.Add(Col2);
        }

        /// <summary>
        /// Rows keep insertion order and names are not checked, so adding the same name twice
        /// yields two rows.
        /// </summary>
        public void InsertParam(string slParam, string slValue)
        {
            DataRow tempDR = null;
            tempDR = NewRow();

            tempDR["Param"] = slParam;
            tempDR["Value"] = slValue;

            Rows.Add(tempDR);
        }
    }
}

using System.Data;

namespace BelreRix
{
    /// <summary>
    /// The add-ins CWPluginManager queues for loading: DLL name, type to create, load flag, read
    /// back by position.
    /// </summary>
    public class cwTable : DataTable
    {
        public cwTable()
        {
            Columns.Add("DLL_NAME", typeof(string));
            Columns.Add("INTERFACE_NAME", typeof(string));
            Columns.Add("LOAD", typeof(bool));
        }

        public void InsertValues(string strDllName, string strInterfaceName, bool blnLoad)
        {
            Rows.Add(strDllName, strInterfaceName, blnLoad);
        }
    }
}

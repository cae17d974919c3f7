using System;
using System.Windows.Forms;

namespace FBtoSQL
{
    static class Program
    {
        /// <summary>
        /// The Firebird to SQL Server migration tool's window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMigrate());
        }
    }
}

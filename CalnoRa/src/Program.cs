using System;
using System.Windows.Forms;

namespace CalnoRa
{
    static class Program
    { 
        [STAThread]
        static void Main(string[] args)
        {
            Config.strArguments = args;
            
            // The registry path is set before any form is created, because the form constructor
            // and the command-line check may read it.
            registry.setRegistryPath();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Config.g_frmServerManager = new frmServerManager();
            
            // A first form instance is built only to parse and run the command-line arguments.
            // When no command is handled, a fresh instance is shown instead.
            bool blnCommandLine = Config.g_frmServerManager.ExecuteCommandLine();

            if (blnCommandLine == true)
            {
                //run as command line with out showing run as administrator prompt.
                Config.blnExecuteCommandLine=true ;
                
            }
            else
            {
                //continue to execute normal process by showing run as administrator prompt.
                Config.blnExecuteCommandLine=false ;
                frmServerManager frmObj = new frmServerManager();
                Application.Run(frmObj);
               
            }
            Application.Exit();
           
        }
    }
}

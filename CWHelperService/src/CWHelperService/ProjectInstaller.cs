/*
 * Registers the service as an automatically started LocalSystem service and starts it as soon as
 * installation finishes.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace CWHelperService
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private void cwSeverHelper_AfterInstall(object sender, InstallEventArgs e)
        {
            new ServiceController(cwSeverHelper.ServiceName).Start();
        }
    }
}

namespace CWHelperService
{
    partial class ProjectInstaller
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cwSeverHelper = new System.ServiceProcess.ServiceInstaller();
            this.cwProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            // 
            // cwSeverHelper
            // 
            this.cwSeverHelper.Description = "BelreRix Server Helper Service";
            this.cwSeverHelper.DisplayName = "BelreRix Server Helper";
            this.cwSeverHelper.ServiceName = "miraLixHelper";
            this.cwSeverHelper.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.cwSeverHelper.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.cwSeverHelper_AfterInstall);
            // 
            // cwProcessInstaller
            // 
            this.cwProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.cwProcessInstaller.Password = null;
            this.cwProcessInstaller.Username = null;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.cwSeverHelper,
            this.cwProcessInstaller});

        }

        #endregion

        private System.ServiceProcess.ServiceInstaller cwSeverHelper;
        private System.ServiceProcess.ServiceProcessInstaller cwProcessInstaller;
    }
}

namespace CalreLix
{
    partial class frmTelerikReportViewer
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.UriReportSource uriReportSource1 = new Telerik.Reporting.UriReportSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTelerikReportViewer));
            this.datareportViewer = new Telerik.ReportViewer.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // datareportViewer
            // 
            this.datareportViewer.AccessibilityKeyMap = ((System.Collections.Generic.Dictionary<int, Telerik.ReportViewer.Common.Accessibility.ShortcutKeys>)(null));
            this.datareportViewer.BackColor = System.Drawing.SystemColors.Control;
            this.datareportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datareportViewer.Location = new System.Drawing.Point(0, 0);
            this.datareportViewer.Name = "datareportViewer";
            uriReportSource1.Uri = "Reports/SampleReport.trdp";
            this.datareportViewer.ReportSource = uriReportSource1;
            this.datareportViewer.Size = new System.Drawing.Size(830, 410);
            this.datareportViewer.TabIndex = 0;
            // 
            // frmTelerikReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 410);
            this.Controls.Add(this.datareportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTelerikReportViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report ";
            this.Load += new System.EventHandler(this.frmTelerikReportViewer_Load);
            this.ResumeLayout(false);

        }

        #endregion
        internal Telerik.ReportViewer.WinForms.ReportViewer datareportViewer;
    }
}

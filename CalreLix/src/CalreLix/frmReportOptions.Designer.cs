namespace CalreLix
{
    public partial class frmReportOptions : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.LinkLabel lnkHelp;
        internal System.Windows.Forms.Label lblOrder;
        internal System.Windows.Forms.CheckBox chkIdleTimeLimit;
        internal System.Windows.Forms.Label lblSort;
        internal System.Windows.Forms.Label lblMins;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnRunReport;
        internal System.Windows.Forms.NumericUpDown txtIdleTime;
        internal System.Windows.Forms.ComboBox cboSort;
        internal System.Windows.Forms.RadioButton optLastMonth;
        internal System.Windows.Forms.GroupBox gbReporting;
        internal System.Windows.Forms.Button btnCustom;
        internal System.Windows.Forms.RadioButton optCustRange;
        internal System.Windows.Forms.RadioButton optAll;
        internal System.Windows.Forms.RadioButton optToday;
        internal System.Windows.Forms.RadioButton optLastWeek;
        internal System.Windows.Forms.ComboBox cboOrder;
        internal System.Windows.Forms.GroupBox gbIdleTime;
        internal System.Windows.Forms.PictureBox picScheduler;
        internal System.Windows.Forms.GroupBox gbOptions;
        internal System.Windows.Forms.Button btnSaveAs;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.GroupBox gbReportType;
        internal System.Windows.Forms.Label lblReportTypes;
        internal System.Windows.Forms.ComboBox cboReportTypes;
        internal System.Windows.Forms.ComboBox cboProfiles;
        internal System.Windows.Forms.GroupBox gbProfile;
        internal System.Windows.Forms.Label lblHeader;
        internal System.Windows.Forms.Button btnLatestData;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.CheckBox chkURLDisplayTime;
        internal System.Windows.Forms.RadioButton optYestrerday;
        private System.Windows.Forms.LinkLabel lnkAdvancedReportOptions;
        private System.Windows.Forms.ColumnHeader CHurl;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.RadioButton optNDays;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nmuDays;
        internal System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.LinkLabel lnkCustomCat;
        private System.Windows.Forms.Panel pnlTopN;
        internal System.Windows.Forms.Label lblNumberN;
        internal System.Windows.Forms.NumericUpDown nudTopN;
        internal System.Windows.Forms.Label lblDomains;
        private System.Windows.Forms.CheckBox chkTopNGraph;
        internal System.Windows.Forms.ComboBox cboOrderSubRpt;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ComboBox cboSortSubRpt;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.RadioButton rbtnAllCategory;
        internal System.Windows.Forms.RadioButton rbtnBlockedCategory;
        internal System.Windows.Forms.GroupBox gbCategory;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Panel pnlTopNcriteria;
        internal System.Windows.Forms.Label lblTopNCriteria;
        internal System.Windows.Forms.NumericUpDown NudTopNCriteria;
        internal System.Windows.Forms.Label lblCriteria;
        private System.Windows.Forms.GroupBox gbCriteria;
        private System.Windows.Forms.Panel pnlSelection;
        private System.Windows.Forms.RadioButton rdb4;
        private System.Windows.Forms.RadioButton rdb3;
        private System.Windows.Forms.RadioButton rdb2;
        private System.Windows.Forms.RadioButton rdb1;
        private System.Windows.Forms.LinkLabel llRenameCategory;
        private System.Windows.Forms.CheckBox chkOmitNoData;
        internal System.Windows.Forms.RadioButton optUser;
        internal System.Windows.Forms.Button btnPCUser;
        internal System.Windows.Forms.RadioButton optPC;
        internal System.Windows.Forms.Label lblMessage;
        internal System.Windows.Forms.Panel pnlSelected;
        internal System.Windows.Forms.Label txtGroupName;
        internal System.Windows.Forms.Label lblGroup;
        internal System.Windows.Forms.GroupBox gbSelectMode;
        internal System.Windows.Forms.RadioButton rbtnSelectURL_History;
        internal System.Windows.Forms.RadioButton rbtnSelectURL_Blocked;
        internal System.Windows.Forms.Button btnSelectUrls;
        internal System.Windows.Forms.GroupBox gbSpecificURLs;
        private System.Windows.Forms.LinkLabel llRenameCategoryemp;
        internal System.Windows.Forms.GroupBox grpOutput;
        internal System.Windows.Forms.ComboBox cboOutput;
        private frmProfile m_objProfile;
        private bool m_blnIsLoadReport;
        private bool m_blnIsEdited;
        private bool blnCheckPeriod;
        private puIDKey objpuIDKey;
        private static EvnoLor.ExecuteQueries objDB;
        private int setDefaultcbo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace PelmeRix.Reports
{
    public class rptUSBFileOperationsUser : ReportClass
    {
        public rptUSBFileOperationsUser() : base()
        {
        }

        public override string ResourceName
        {
            get { return "rptUSBFileOperationsUser.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "PelmeRix.Reports.rptUSBFileOperationsUser.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get { return ReportDefinition.Sections[1]; }
        }
    }
}

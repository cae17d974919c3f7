using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace PelmeRix.Reports
{
    public class rptUSBFileOperationsPC : ReportClass
    {
        public rptUSBFileOperationsPC() : base()
        {
        }

        public override string ResourceName
        {
            get { return "rptUSBFileOperationsPC.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "PelmeRix.Reports.rptUSBFileOperationsPC.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get { return ReportDefinition.Sections[1]; }
        }
    }
}

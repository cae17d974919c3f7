using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace PelmeRix.Reports
{
    public class rptAllDevicesAccessedUser : ReportClass
    {
        public rptAllDevicesAccessedUser() : base()
        {
        }

        public override string ResourceName
        {
            get { return "rptAllDevicesAccessedUser.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "PelmeRix.Reports.rptAllDevicesAccessedUser.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get { return ReportDefinition.Sections[1]; }
        }
    }
}

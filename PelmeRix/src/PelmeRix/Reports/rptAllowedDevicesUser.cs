using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace PelmeRix.Reports
{
    public class rptAllowedDevicesUser : ReportClass
    {
        public rptAllowedDevicesUser() : base()
        {
        }

        public override string ResourceName
        {
            get { return "rptAllowedDevicesUser.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "PelmeRix.Reports.rptAllowedDevicesUser.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get { return ReportDefinition.Sections[1]; }
        }
    }
}

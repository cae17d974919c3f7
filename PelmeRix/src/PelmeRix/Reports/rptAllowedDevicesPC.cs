using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace PelmeRix.Reports
{
    public class rptAllowedDevicesPC : ReportClass
    {
        public rptAllowedDevicesPC() : base()
        {
        }

        public override string ResourceName
        {
            get { return "rptAllowedDevicesPC.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "PelmeRix.Reports.rptAllowedDevicesPC.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get { return ReportDefinition.Sections[1]; }
        }
    }
}

using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace QuavaTia.Reports_AP {
    public class rptBlockedDevicesPC : ReportClass {
        public rptBlockedDevicesPC() {
        }

        public override string ResourceName {
            get {
                return "rptBlockedDevicesPC.rpt";
            }
            set {
            }
        }

        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }

        public override string FullResourceName {
            get {
                return "QuavaTia.Reports_AP.rptBlockedDevicesPC.rpt";
            }
            set {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return ReportDefinition.Sections[1];
            }
        }
    }
}

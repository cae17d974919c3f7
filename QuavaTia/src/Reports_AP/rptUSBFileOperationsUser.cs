using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace QuavaTia.Reports_AP {
    public class rptUSBFileOperationsUser : ReportClass {
        public rptUSBFileOperationsUser() {
        }

        public override string ResourceName {
            get {
                return "rptUSBFileOperationsUser.rpt";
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
                return "QuavaTia.Reports_AP.rptUSBFileOperationsUser.rpt";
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

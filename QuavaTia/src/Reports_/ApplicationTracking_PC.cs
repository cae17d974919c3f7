using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace QuavaTia.Reports_ {
    public class ApplicationTracking_PC : ReportClass {
        public ApplicationTracking_PC() {
        }

        public override string ResourceName {
            get {
                return "ApplicationTracking_PC.rpt";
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
                return "QuavaTia.Reports_.ApplicationTracking_PC.rpt";
            }
            set {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeader {
            get {
                return ReportDefinition.Sections[1];
            }
        }
    }
}

using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace QuavaTia.Reports_ {
    public class BWHCOMP : ReportClass {
        public BWHCOMP() {
        }

        public override string ResourceName {
            get {
                return "BWHCOMP.rpt";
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
                return "QuavaTia.Reports_.BWHCOMP.rpt";
            }
            set {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 {
            get {
                return ReportDefinition.Sections[1];
            }
        }
    }
}

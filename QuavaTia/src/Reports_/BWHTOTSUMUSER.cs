using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace QuavaTia.Reports_ {
    public class BWHTOTSUMUSER : ReportClass {
        public BWHTOTSUMUSER() {
        }

        public override string ResourceName {
            get {
                return "BWHTOTSUMUSER.rpt";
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
                return "QuavaTia.Reports_.BWHTOTSUMUSER.rpt";
            }
            set {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                return ReportDefinition.Sections[0];
            }
        }
    }
}

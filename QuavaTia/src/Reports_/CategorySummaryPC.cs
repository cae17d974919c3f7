using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace QuavaTia.Reports_ {
    public class CategorySummaryPC : ReportClass {
        public CategorySummaryPC() {
        }

        public override string ResourceName {
            get {
                return "CategorySummaryPC.rpt";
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
                return "QuavaTia.Reports_.CategorySummaryPC.rpt";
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

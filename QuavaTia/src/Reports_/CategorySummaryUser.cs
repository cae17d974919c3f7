/*
 * Typed wrapper for the embedded CategorySummaryUser.rpt layout, loaded through FullResourceName.
 * Its properties are positional views into ReportDefinition.Sections, not stored state. Two group
 * levels nest around one middle section, with generically named sections at each end. No parameter
 * fields are exposed, and setters on the resource overrides discard assigned values.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace QuavaTia.Reports_ {
    public class CategorySummaryUser : ReportClass {
        public CategorySummaryUser() {
        }

        public override string ResourceName {
            get {
                return "CategorySummaryUser.rpt";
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
                // Namespace plus ResourceName; this must match the embedded resource name exactly
                // or the layout will not load.
                return "QuavaTia.Reports_.CategorySummaryUser.rpt";
            }
            set {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                // Section1 and Section2 occupy the first two positions, ahead of both group
                // headers.
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 {
            get {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2 {
            get {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                // Section3 sits at index 4, between the innermost group header and footer, so it
                // repeats within each inner group.
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 {
            // Footers mirror the headers in reverse. The inner group's footer, 2, is at index 5
            // and the outer one's, 1, is at index 6.
            get {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                // Section4 and Section5 follow all group footers at indexes 7 and 8. Adding a
                // section in the designer shifts these positions.
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return ReportDefinition.Sections[8];
            }
        }
    }
}

/*
 * Typed wrapper for the embedded Crystal Reports layout BWHSUMUSER.rpt, which the report engine
 * loads from the assembly resource named by FullResourceName. The section and parameter properties
 * do not hold state. Each one indexes by position into the ReportDefinition or DataDefinition of
 * the loaded report, so their indexes must follow the layout's section and parameter order. The
 * override setters are empty, so assigning a resource name or generator flag has no effect.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace QuavaTia.Reports_ {
    public class BWHSUMUSER : ReportClass {
        public BWHSUMUSER() {
        }

        public override string ResourceName {
            get {
                return "BWHSUMUSER.rpt";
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

        /// <summary>
        /// Must equal the assembly's embedded resource name, which is the namespace plus
        /// ResourceName; if the two drift apart, the layout cannot be loaded.
        /// </summary>
        public override string FullResourceName {
            get {
                return "QuavaTia.Reports_.BWHSUMUSER.rpt";
            }
            set {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 {
            get {
                // Section indexes follow the layout order. Report header is 0, page header 1,
                // group headers 1 to 4 are 2 to 5, and detail is 6.
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 {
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
        public Section GroupHeaderSection3 {
            get {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4 {
            get {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 {
            get {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4 {
            // Group footers run in reverse order of their headers, innermost first. Footer 4 is 7
            // and footer 1 is 10, so each group closes inside the one that encloses it.
            get {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3 {
            get {
                return ReportDefinition.Sections[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 {
            get {
                return ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get {
                return ReportDefinition.Sections[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1 {
            get {
                // The report footer (11) comes before the page footer (12). Reordering sections in
                // the designer shifts these indexes silently.
                return ReportDefinition.Sections[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1 {
            get {
                return ReportDefinition.Sections[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_imagePath {
            get {
                // The first and only parameter field exposed here. Callers set its value through
                // this property before the report runs.
                return DataDefinition.ParameterFields[0];
            }
        }
    }
}

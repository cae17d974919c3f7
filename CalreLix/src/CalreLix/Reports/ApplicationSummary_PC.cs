/*
 * Wraps the embedded Crystal Reports layout ApplicationSummary_PC.rpt as a ReportClass, so the
 * engine can load it by resource name, and exposes the nine sections of its report definition as
 * properties. Each section property reads ReportDefinition.Sections by a fixed position. The names
 * follow that position order: Section1, Section2, GroupHeaderSection1, GroupHeaderSection2,
 * Section3, GroupFooterSection2, GroupFooterSection1, Section4, Section5. If sections are added,
 * removed or reordered in the .rpt, these indexes must be updated.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace CalreLix.Reports
{
    public class ApplicationSummary_PC : ReportClass
    {
        public ApplicationSummary_PC()
        {
        }

        /// <summary>
        /// Must match the file name of the embedded .rpt. The empty setter ignores assignments, so
        /// the value is fixed.
        /// </summary>
        public override string ResourceName
        {
            get { return "ApplicationSummary_PC.rpt"; }
            set { }
        }

        /// <summary>
        /// Always reports true; assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Namespace plus file name, which is the default manifest name of an embedded resource.
        /// Renaming the namespace or the .rpt file means updating this string.
        /// </summary>
        public override string FullResourceName
        {
            get { return "CalreLix.Reports.ApplicationSummary_PC.rpt"; }
            set { }
        }

        /// <summary>
        /// Index 0 of the section list. The getter reads ReportDefinition on every call. The
        /// attributes keep the property out of the property grid and out of designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            // The two group headers sit at indexes 2 and 3, outer group first.
            get { return ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get { return ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            // The inner group's footer (index 5) comes before the outer group's footer (index 6),
            // so the groups close in reverse order of opening.
            get { return ReportDefinition.Sections[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return ReportDefinition.Sections[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return ReportDefinition.Sections[8]; }
        }
    }
}

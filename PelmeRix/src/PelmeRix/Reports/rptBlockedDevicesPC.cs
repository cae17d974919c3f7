/*
 * Defines a typed Crystal Reports wrapper for the embedded rptBlockedDevicesPC.rpt layout and a
 * cache-facing component that creates it. The report class only supplies resource names and
 * fifteen Section properties mapped to fixed positions in ReportDefinition.Sections.
 * CachedrptBlockedDevicesPC answers the ICachedReport queries with constants. Each CreateReport
 * call produces a separate report instance that inherits the component's Site.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace PelmeRix.Reports
{
    public class rptBlockedDevicesPC : ReportClass
    {
        public rptBlockedDevicesPC() : base()
        {
        }

        public override string ResourceName
        {
            // The short name here and the namespace-qualified name in FullResourceName both name
            // the same embedded .rpt; the setters are empty, so assigned values are dropped.
            get { return "rptBlockedDevicesPC.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "PelmeRix.Reports.rptBlockedDevicesPC.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            // Lookup is by position: Section1 is index 0 and the list runs to index 14. Reordering
            // sections in the .rpt layout changes which section each property returns without any
            // error.
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get { return ReportDefinition.Sections[1]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection1 {
            // GroupHeaderSection1 through GroupHeaderSection5 map to indices 2 through 6 in order.
            get { return ReportDefinition.Sections[2]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection2 {
            get { return ReportDefinition.Sections[3]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection3 {
            get { return ReportDefinition.Sections[4]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection4 {
            get { return ReportDefinition.Sections[5]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection5 {
            get { return ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            // Section3 at index 7 is the only section placed between the group headers and the
            // group footers.
            get { return ReportDefinition.Sections[7]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection5 {
            // Footers are mapped in reverse, from GroupFooterSection5 at index 8 down to
            // GroupFooterSection1 at index 12, mirroring the header nesting.
            get { return ReportDefinition.Sections[8]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection4 {
            get { return ReportDefinition.Sections[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3 {
            get { return ReportDefinition.Sections[10]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection2 {
            get { return ReportDefinition.Sections[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get { return ReportDefinition.Sections[12]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4 {
            // Section4 and Section5 follow the outermost footer at indices 13 and 14.
            get { return ReportDefinition.Sections[13]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5 {
            get { return ReportDefinition.Sections[14]; }
        }
    }

    /// <summary>
    /// The ToolboxBitmap attribute takes the report.bmp icon from the assembly that holds
    /// CrystalDecisions.Shared.ExportOptions.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptBlockedDevicesPC : Component, ICachedReport
    {
        public CachedrptBlockedDevicesPC() : base()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // These three ICachedReport properties are constant: the report is cacheable, database
            // logon is not shared, and the timeout is the default from CachedReportConstants.
            // Their setters do nothing.
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            rptBlockedDevicesPC rpt = new rptBlockedDevicesPC();
            // No instance is kept here; each call returns a newly constructed report carrying this
            // component's Site.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// The request argument is ignored and null is returned on every call.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;

            return key;
        }
    }
}

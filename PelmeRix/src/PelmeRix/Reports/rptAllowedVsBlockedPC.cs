/*
 * Wraps an embedded Crystal Reports layout as a typed report and provides a component that
 * supplies instances of it for report caching. rptAllowedVsBlockedPC names its .rpt resource and
 * maps fifteen named Section properties onto ReportDefinition.Sections by fixed position.
 * CachedrptAllowedVsBlockedPC answers ICachedReport with fixed settings. Its CreateReport builds a
 * new report on each call and passes its own Site along.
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
    public class rptAllowedVsBlockedPC : ReportClass
    {
        public rptAllowedVsBlockedPC() : base()
        {
        }

        public override string ResourceName
        {
            // Both resource-name getters return constants and their setters discard any value, so
            // assignment cannot change which layout an instance loads.
            get { return "rptAllowedVsBlockedPC.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "PelmeRix.Reports.rptAllowedVsBlockedPC.rpt"; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            // Every section accessor reads ReportDefinition.Sections by position 0 to 14. The
            // names stay correct only while the .rpt keeps this section count and order; adding or
            // removing a section in the layout shifts every later mapping.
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
            // The five group headers take positions 2 to 6 in order, and Section3 at position 7
            // sits between the headers and the footers.
            get { return ReportDefinition.Sections[2]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection2 {
            get { return ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
            get { return ReportDefinition.Sections[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection5 {
            // Group footers run from 5 down to 1 at positions 8 to 12, the reverse of the headers,
            // so each inner group's footer comes before its outer group's.
            get { return ReportDefinition.Sections[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4 {
            get { return ReportDefinition.Sections[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3 {
            get { return ReportDefinition.Sections[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2 {
            get { return ReportDefinition.Sections[11]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection1 {
            get { return ReportDefinition.Sections[12]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4 {
            // Section4 and Section5 close the list at positions 13 and 14, after the outermost
            // group footer.
            get { return ReportDefinition.Sections[13]; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5 {
            get { return ReportDefinition.Sections[14]; }
        }
    }

    /// <summary>
    /// Component that hosting code can use through ICachedReport to obtain and cache
    /// rptAllowedVsBlockedPC instances; the attribute takes its toolbox icon from the Crystal
    /// Decisions assembly.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptAllowedVsBlockedPC : Component, ICachedReport
    {
        public CachedrptAllowedVsBlockedPC() : base()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable {
            // Like the other settings here, the getter returns a fixed value and the setter
            // ignores input.
            get { return true; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo {
            get { return false; }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            rptAllowedVsBlockedPC rpt = new rptAllowedVsBlockedPC();
            // Copying the Site places the new report in the same container as this component; no
            // instance is kept, so each call builds a fresh one.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Always returns null because the request is never read, so no request data contributes a
        /// custom cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;

            return key;
        }
    }
}

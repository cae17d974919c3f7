/*
 * Cache wrapper for TopNCategorySummaryUser reports through ICachedReport. CreateReport constructs
 * a new report and copies this component's Site onto it. IsCacheable is always true, database
 * logon info is never shared, and the timeout is the common CachedReportConstants default. Every
 * setter is empty, so these values stay fixed whatever a caller or designer assigns.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace CalreLix.Reports
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedTopNCategorySummaryUser : Component, ICachedReport
    {
        public CachedTopNCategorySummaryUser()
            : base()
        { }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { /* do nothing */ }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { /* do nothing */ }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set { /* do nothing */ }
        }

        public virtual ReportDocument CreateReport()
        {
            return new TopNCategorySummaryUser { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null for any request, including a null one, because the request is never
            // inspected.
            string key = null;
            return key;
        }
    }
}

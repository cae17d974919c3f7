/*
 * Supplies a cache-aware factory for the ApplicationTracking_PC report through the Crystal
 * ICachedReport interface. CreateReport builds a fresh report instance carrying this component's
 * Site, and the other members return fixed cache settings. Every setter ignores its value, so the
 * cacheable flag, the unshared logon info and the common default timeout cannot be changed on an
 * instance.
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
    public class CachedApplicationTracking_PC : Component, ICachedReport
    {
        public CachedApplicationTracking_PC()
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
            return new ApplicationTracking_PC { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // No request-specific key is produced: the request argument is never read, and every
            // call returns null.
            string key = null;
            return key;
        }
    }
}

/*
 * Cache factory for CategorySummaryUser reports. It builds a new report on each CreateReport call
 * and gives it this component's Site. Cacheability, the default timeout and unshared logon info
 * are fixed, because the setters ignore assignments. GetCustomizedCacheKey returns null, so cache
 * keys are never varied by request.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace QuavaTia.Reports_ {
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCategorySummaryUser : Component, ICachedReport {
        public CachedCategorySummaryUser() {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }

        public virtual ReportDocument CreateReport() {
            CategorySummaryUser rpt = new CategorySummaryUser();

            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}

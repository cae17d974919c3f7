/*
 * Cache wrapper for SitesComp through ICachedReport. It returns fixed cache flags with no-op
 * setters and the common default timeout, and its factory hands each new report this component's
 * Site.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace CalreLix.Reports
{
	[ ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
	public class CachedSitesComp : Component, ICachedReport
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set { /* do nothing */ }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set { /* do nothing */ }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { /* do nothing */ }
		}
		
		public virtual ReportDocument CreateReport()
		{   
			// Each call returns a new SitesComp, so callers get a separate document rather than a
			// shared one.
			return new SitesComp { Site = this.Site };
		}
		
		public CachedSitesComp():base()
		{   
		}
		
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{	
			string key = null;
			return key;
		}
	}
}

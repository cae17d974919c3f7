/*
 * Cache-aware factory for TNSBHUWA implementing Crystal's ICachedReport. The cache settings are
 * fixed (cacheable, no shared database logon, the library's default timeout), and their setters
 * ignore assignments. CreateReport builds a fresh TNSBHUWA on each call.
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
	public class CachedTNSBHUWA : Component, ICachedReport
	{
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		public CachedTNSBHUWA()
			: base()
		{
		}

		public virtual ReportDocument CreateReport()
		{
			ReportDocument rPT = new TNSBHUWA();
			// Site is copied so the new report belongs to the same container as this component, if
			// it has one.
			rPT.Site = base.Site;
			return rPT;
		}

		/// <summary>
		/// Returns null for every request; this class builds no request-specific cache key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string customizedCacheKey = null;
			return customizedCacheKey;
		}
	}
}

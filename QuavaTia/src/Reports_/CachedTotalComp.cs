/*
 * Connects the TotalComp report to Crystal Reports' cached-report interface: CreateReport builds a
 * fresh TotalComp that takes this component's Site, while the properties report it as cacheable,
 * with the default timeout and no shared database logon. Each property setter is empty, so
 * assigned values are dropped.
 */
using System;


using System.ComponentModel;


using System.Drawing;

using System.Web;

using CrystalDecisions.CrystalReports.Engine;

using CrystalDecisions.ReportSource;

using CrystalDecisions.Shared;



namespace QuavaTia.Reports_ 

{
	[ToolboxBitmap(typeof(ExportOptions),"report.bmp")]

	public class CachedTotalComp : Component, ICachedReport

	{

		public CachedTotalComp()

		{

		}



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



		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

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



		public virtual ReportDocument CreateReport()

		{

            TotalComp rpt = new TotalComp();

			// The new report gets this component's Site, so both sit in the same container.
			rpt.Site = Site;

			return rpt;

		}



		public virtual string GetCustomizedCacheKey(RequestContext request)

		{

			// Returning null means no custom cache key is given.
			string key = null;

			// The default cache Key management will be sufficent for most cases.

			// For advanced usages, You can customize Cache Key by overriding GetCustomizedCacheKey()

			return key;

		}



	}

}

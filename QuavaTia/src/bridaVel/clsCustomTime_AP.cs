namespace QuavaTia.bridaVel
{
	/// <summary>
	/// The period and hours of a scheduled AccessPatrol report: as for BrowseReporter, on the
	/// device access time, with the AccessPatrol period numbering.
	/// </summary>
	public class clsCustomTime_AP : galteRen.clsCustomTime
	{
		protected override string strTimeColumn
		{
			get { return "ACCESS_TIME"; }
		}

		/// <summary>
		/// AccessPatrol numbers its periods 0 all, 1 today, 2 yesterday, 3 last 7 days, 4 last
		/// month, 5 custom.
		/// </summary>
		protected override int getPeriod(int intReportPeriod)
		{
			switch (intReportPeriod)
			{
				case 2: return 5;
				case 3: return 2;
				case 4: return 3;
				case 5: return 4;
				default: return intReportPeriod;
			}
		}
	}
}

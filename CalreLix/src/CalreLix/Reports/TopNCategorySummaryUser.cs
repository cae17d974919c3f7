namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class TopNCategorySummaryUser : ReportClass
	{
		public TopNCategorySummaryUser() {}

		public override string ResourceName {
			get { return "TopNCategorySummaryUser.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.TopNCategorySummaryUser.rpt"; }
			set { /* do nothing */ }
		}
	}
}

namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class TopNCatSummaryPC : ReportClass
	{
		public TopNCatSummaryPC() {}

		public override string ResourceName {
			get { return "TopNCatSummaryPC.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.TopNCatSummaryPC.rpt"; }
			set { /* do nothing */ }
		}
	}
}

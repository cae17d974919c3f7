namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class KeywordPC : ReportClass
	{
		public KeywordPC() {}

		public override string ResourceName {
			get { return "KeywordPC.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.KeywordPC.rpt"; }
			set { /* do nothing */ }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2 {
			get { return this.ReportDefinition.Sections[1]; }
		}
	}
}

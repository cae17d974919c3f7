namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class BWHSUMCOMP : ReportClass
	{
		public BWHSUMCOMP() {}

		public override string ResourceName {
			get { return "BWHSUMCOMP.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.BWHSUMCOMP.rpt"; }
			set { /* do nothing */ }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1 {
			get { return this.ReportDefinition.Sections[1]; }
		}
	}
}

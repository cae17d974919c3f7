namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class GRAPHTNSBBTUWA : ReportClass
	{
		public GRAPHTNSBBTUWA() {}

		public override string ResourceName {
			get { return "GRAPHTNSBBTUWA.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.GRAPHTNSBBTUWA.rpt"; }
			set { /* do nothing */ }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1 {
			get { return this.ReportDefinition.Sections[1]; }
		}
	}
}

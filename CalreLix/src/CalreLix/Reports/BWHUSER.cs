namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class BWHUSER : ReportClass
	{
		public BWHUSER() {}

		public override string ResourceName {
			get { return "BWHUSER.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.BWHUSER.rpt"; }
			set { /* do nothing */ }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1 {
			get { return this.ReportDefinition.Sections[1]; }
		}
	}
}

namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class SpcSocialUser : ReportClass
	{
		public SpcSocialUser() {}

		public override string ResourceName {
			get { return "SpcSocialUser.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.SpcSocialUser.rpt"; }
			set { /* do nothing */ }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2 {
			get { return this.ReportDefinition.Sections[1]; }
		}
	}
}

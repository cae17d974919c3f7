namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class ApplicationTracking_User : ReportClass
	{
		public ApplicationTracking_User() {}

		public override string ResourceName {
			get { return "ApplicationTracking_User.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.ApplicationTracking_User.rpt"; }
			set { /* do nothing */ }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2 {
			get { return this.ReportDefinition.Sections[1]; }
		}
	}
}

namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class GraphApplicationUser : ReportClass
	{
		public GraphApplicationUser() {}

		public override string ResourceName {
			get { return "GraphApplicationUser.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.GraphApplicationUser.rpt"; }
			set { /* do nothing */ }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1 {
			get { return this.ReportDefinition.Sections[0]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection4 {
			get { return this.ReportDefinition.Sections[5]; }
		}
	}
}

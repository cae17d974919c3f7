namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using System.ComponentModel;

	public class GraphApplicationPC : ReportClass
	{
		public GraphApplicationPC() {}

		public override string ResourceName {
			get { return "GraphApplicationPC.rpt"; }
			set { /* do nothing */ }
		}

		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}

		public override string FullResourceName {
			get { return "CalreLix.Reports.GraphApplicationPC.rpt"; }
			set { /* do nothing */ }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2 {
			get { return this.ReportDefinition.Sections[1]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection5 {
			get { return this.ReportDefinition.Sections[6]; }
		}
	}
}

/*
 * Typed wrapper around the embedded SitesComp.rpt. The resource-name overrides let the ReportClass
 * base find the report in the assembly, and assignments to them are discarded. Thirteen section
 * properties expose the layout by position, and one property exposes a parameter field by
 * position. Because of this, editing the .rpt layout or its parameter list can quietly change what
 * these properties return.
 */
namespace CalreLix.Reports {
	#region		Using directives
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;
	using System.ComponentModel;
	using System.Drawing.Printing;
	#endregion


	/// <summary>
	/// Summary description for SitesComp.
	/// </summary>
	public class SitesComp : ReportClass
	{
		public SitesComp() {}
		
		#region		Public properties

		/// <summary>
		/// Fixed short resource name; the empty setter means the getter always returns this
		/// literal.
		/// </summary>
		public override string ResourceName {
			get { return "SitesComp.rpt"; }
			set { /* do nothing */ }
		}

		/// <summary>
		/// Always true; assignments are ignored.
		/// </summary>
		public override bool NewGenerator {
			get { return true; }
			set { /* do nothing */ }
		}


		/// <summary>
		/// This must equal the namespace plus ResourceName ("CalreLix.Reports" + "." +
		/// "SitesComp.rpt"), which names the embedded .rpt. Renaming the class, namespace or file
		/// without updating both breaks loading.
		/// </summary>
		public override string FullResourceName {
			get { return "CalreLix.Reports.SitesComp.rpt"; }
			set { /* do nothing */ }
		}
		#endregion		

		#region		Public sections

		/// <summary>
		/// Each section property is a positional lookup into ReportDefinition.Sections, hidden from
		/// the property grid and from designer serialization. Index 0 must stay the first section
		/// of the .rpt.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1 {
			get { return this.ReportDefinition.Sections[0]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1 {
			get { return this.ReportDefinition.Sections[1]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
			get { return this.ReportDefinition.Sections[2]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
			get { return this.ReportDefinition.Sections[3]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
			get { return this.ReportDefinition.Sections[4]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4 {
			get { return this.ReportDefinition.Sections[5]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section DetailSection1 {
			// The detail section sits at index 6, between group headers 1 to 4 (indices 2 to 5)
			// and group footers 4 to 1 (indices 7 to 10). Each header index h therefore pairs with
			// footer index 12 − h; for example, header 2 (index 3) pairs with footer 2 (index 9).
			get { return this.ReportDefinition.Sections[6]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4 {
			get { return this.ReportDefinition.Sections[7]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3 {
			get { return this.ReportDefinition.Sections[8]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
			get { return this.ReportDefinition.Sections[9]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
			get { return this.ReportDefinition.Sections[10]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1 {
			// The report footer comes before the page footer here, at indices 11 and 12. An .rpt
			// with fewer than 13 sections makes these getters throw.
			get { return this.ReportDefinition.Sections[11]; }
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1 {
			get { return this.ReportDefinition.Sections[12]; }
		}

		#endregion

		#region		Field mapping to parameters

		/// <summary>
		/// Parameter fields are also looked up by position. This returns whichever parameter comes
		/// first in the .rpt, so reordering the parameters changes what it refers to, whatever its
		/// name says.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_imagePath {
			get { return this.DataDefinition.ParameterFields[0]; }
		}

		#endregion
	}

}

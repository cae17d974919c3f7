/*
 * Wraps an embedded Crystal Reports definition as a typed ReportClass. Fixed resource names let
 * the base class find the .rpt inside the assembly, and setters on those names discard any
 * assigned value. Read-only properties expose the report's thirteen sections by position: a
 * leading section, a page header, four group headers, a middle section, the four group footers in
 * reverse order, and two trailing sections. All of these indices rely on the section order inside
 * the .rpt file.
 */
namespace CalreLix.Reports {
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;
	using System.ComponentModel;
	using System.Drawing.Printing;


	/// <summary>
	/// Summary description for ApplicationTracking_PC.
	/// </summary>
	public class ApplicationTracking_PC : ReportClass
	{
		/// <summary>
		/// Adds nothing to the base constructor; all report-specific data comes from the overridden
		/// resource properties below.
		/// </summary>
		public ApplicationTracking_PC()
		{
		}

		/// <summary>
		/// Short name of the embedded .rpt. The setter body is empty, so assignments are silently
		/// dropped and the getter always returns this literal.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "ApplicationTracking_PC.rpt";
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Fixed to true, and the setter discards any assigned value, as with the other overrides
		/// here.
		/// </summary>
		public override bool NewGenerator
		{
			get
			{
				return true;
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// This must equal the namespace plus ResourceName, "CalreLix.Reports" + "." +
		/// "ApplicationTracking_PC.rpt", which names the embedded .rpt. Renaming either side breaks
		/// loading.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "CalreLix.Reports.ApplicationTracking_PC.rpt";
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Browsable(false) hides the section from the property grid, and the Hidden serialization
		/// setting stops the designer from writing it into generated code. Every section property
		/// here uses the same pair of attributes.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				// Sections are fetched by position, so index 0 is whatever section comes first in
				// the .rpt. Inserting or removing a section in the layout moves every later
				// property onto the wrong section, and an index past the last section throws.
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeader
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get
			{
				// Group headers 1 to 4 sit at indices 2 to 5, and their footers sit at 7 to 10 in
				// reverse order. So GroupHeaderSection1 (index 2) pairs with GroupFooterSection1
				// (index 10), nesting outermost to innermost around the section at index 6.
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[7];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[9];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[10];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				// Indices 11 and 12 are the last two of the thirteen sections (0 to 12) this class
				// expects, so the .rpt must have at least that many.
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[11];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return (CrystalDecisions.CrystalReports.Engine.Section)this.ReportDefinition.Sections[12];
			}
		}
	}
}

/*
 * Typed Crystal Reports wrapper for the embedded layout Keyworduser.rpt. The resource-name
 * properties tell the ReportClass base which embedded resource to load, and nine Section
 * properties return sections 0 through 8 of the loaded definition by position. Unlike
 * ACategorytopNUser it exposes no detail-section properties. Setters on the overridden properties
 * discard their values, so the resource names and NewGenerator stay fixed.
 */
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace CalreLix.Reports
{
	public class Keyworduser : ReportClass
	{
		/// <summary>
		/// This name and FullResourceName must match the embedded .rpt's file name and its
		/// namespace-qualified resource path, and both must change if the file is renamed or moved.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "Keyworduser.rpt";
			}
			set
			{
			}
		}

		public override bool NewGenerator
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public override string FullResourceName
		{
			get
			{
				return "CalreLix.Reports.Keyworduser.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// The two attributes hide these properties from the designer's property grid and from
		/// designer code serialization. The fixed indices only match the names while the .rpt keeps
		/// this section order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				return base.ReportDefinition.Sections[0];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section2
		{
			get
			{
				return base.ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1
		{
			get
			{
				return base.ReportDefinition.Sections[2];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section GroupHeaderSection2
		{
			get
			{
				return base.ReportDefinition.Sections[3];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section3
		{
			get
			{
				return base.ReportDefinition.Sections[4];
			}
		}

		/// <summary>
		/// Footers run in the reverse order of the headers: GroupFooterSection2 is at 5 and
		/// GroupFooterSection1 is at 6.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection2
		{
			get
			{
				return base.ReportDefinition.Sections[5];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section GroupFooterSection1
		{
			get
			{
				return base.ReportDefinition.Sections[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return base.ReportDefinition.Sections[7];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return base.ReportDefinition.Sections[8];
			}
		}

		/// <summary>
		/// Adds nothing to the base constructor; all layout details come from the .rpt named above.
		/// </summary>
		public Keyworduser()
			: base()
		{
		}
	}
}

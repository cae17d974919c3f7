/*
 * Typed Crystal Reports wrapper for the embedded layout ACategorytopNUser.rpt. The resource-name
 * properties tell the ReportClass base which embedded resource holds the layout, and each Section
 * property returns one section of the loaded definition by its position. Setters on the overridden
 * properties discard their values, so the names and NewGenerator cannot be changed.
 */
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace CalreLix.Reports
{
	public class ACategorytopNUser : ReportClass
	{
		/// <summary>
		/// The short and full resource names must match the embedded .rpt's file name and its
		/// namespace-qualified resource path. If the file is renamed or moved to another folder,
		/// both strings have to be changed with it.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "ACategorytopNUser.rpt";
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
				return "CalreLix.Reports.ACategorytopNUser.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// The two attributes hide these properties from the designer's property grid and from
		/// designer code serialization. Each property returns the section at a fixed position, 0
		/// through 11 here, so the names only match while the .rpt keeps that section order.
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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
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
		/// The names do not follow index order: DetailSection2 is position 5, DetailSection1 is 6
		/// and DetailSection4 is 7.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection2
		{
			get
			{
				return base.ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1
		{
			get
			{
				return base.ReportDefinition.Sections[6];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section DetailSection4
		{
			get
			{
				return base.ReportDefinition.Sections[7];
			}
		}

		/// <summary>
		/// Footers run in the reverse order of the headers: GroupFooterSection2 is at 8 and
		/// GroupFooterSection1 is at 9.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section GroupFooterSection2
		{
			get
			{
				return base.ReportDefinition.Sections[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1
		{
			get
			{
				return base.ReportDefinition.Sections[9];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section4
		{
			get
			{
				return base.ReportDefinition.Sections[10];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return base.ReportDefinition.Sections[11];
			}
		}

		public ACategorytopNUser()
			: base()
		{
		}
	}
}

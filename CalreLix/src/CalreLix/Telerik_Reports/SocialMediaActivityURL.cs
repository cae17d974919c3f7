/*
 * Defines a landscape Letter Telerik report that lists visited URLs with their start time, active
 * time and session time. Rows are grouped and sorted by computer group, computer name, alias and
 * user name. Each user gets a header panel, followed by a table of that user's rows, a totals row
 * and a page break. Clicking a column header re-sorts the table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
namespace CalreLix.Telerik_Reports
{
    public class SocialMediaActivityURL : Telerik.Reporting.Report
    {
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private PageFooterSection pageFooterSection1;
        internal TextBox txtHeader;
        internal PictureBox pictureBox1;
        private GroupHeaderSection groupHeaderSection;
        private GroupFooterSection groupFooterSection;
        private GroupHeaderSection groupHeaderSection1;
        private GroupFooterSection groupFooterSection1;
        private GroupHeaderSection groupHeaderSection2;
        private GroupFooterSection groupFooterSection2;
        private GroupHeaderSection groupHeaderSection3;
        private GroupFooterSection groupFooterSection3;
        private GroupHeaderSection groupHeaderSection4;
        private GroupFooterSection groupFooterSection4;
        private Panel panel1;
        private TextBox textBox14;
        private TextBox textBox9;
        private PictureBox pictureBox2;
        /// <summary>
        /// Left empty here; being internal, they can be filled by other code in the assembly.
        /// </summary>
        internal TextBox txtDate;
        internal TextBox txtDays;
        private Panel panel2;
        /// <summary>
        /// Row 0 shows one record per row. Row 1 shows totals from Sum over the rows the table
        /// receives.
        /// </summary>
        internal Table table1;
        private TextBox textBox36;
        private TextBox textBox7;
        private TextBox textBox8;
        private TextBox textBox15;
        private TextBox textBox20;
        private TextBox textBox23;
        private TextBox textBox11;
        private TextBox textBox13;
        private TextBox textBox22;
        private TextBox textBox25;
        private TextBox textBox18;
        private TextBox textBox24;
        private TextBox textBox6;
        private TextBox textBox38;
        private TextBox textBox21;
        private Shape shape1;
        internal TextBox textBox28;
        private TextBox textBox27;
        private TextBox textBox26;
        private ObjectDataSource objSocialURLPC;

        public SocialMediaActivityURL()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The report groups are listed from outermost to innermost. The detail group has no
        /// grouping expression, and its header hosts the table.
        /// </summary>
        private void InitializeComponent()
        {
            TableGroup tableGroup1 = new TableGroup();
            TableGroup tableGroup2 = new TableGroup();
            TableGroup tableGroup3 = new TableGroup();
            TableGroup tableGroup4 = new TableGroup();
            TableGroup tableGroup5 = new TableGroup();
            TableGroup detailTableGroup = new TableGroup();
            TableGroup tableGroup6 = new TableGroup();
            TableGroup tableGroup7 = new TableGroup();
            TableGroup tableGroup8 = new TableGroup();
            NavigateToUrlAction navigateToUrlAction1 = new NavigateToUrlAction();
            FormattingRule formattingRule1 = new FormattingRule();
            FormattingRule formattingRule2 = new FormattingRule();
            FormattingRule formattingRule3 = new FormattingRule();
            SortingAction sortingAction1 = new SortingAction();
            SortingAction sortingAction2 = new SortingAction();
            SortingAction sortingAction3 = new SortingAction();
            SortingAction sortingAction4 = new SortingAction();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SocialMediaActivityURL));
            Group grpParent = new Group();
            Group grpComputerName = new Group();
            Group grpComputerAlias = new Group();
            Group grpUserName = new Group();
            Group grpDetail = new Group();
            StyleRule styleRule1 = new StyleRule();
            this.table1 = new Table();
            this.textBox36 = new TextBox();
            this.textBox7 = new TextBox();
            this.textBox8 = new TextBox();
            this.textBox15 = new TextBox();
            this.textBox20 = new TextBox();
            this.textBox23 = new TextBox();
            this.textBox11 = new TextBox();
            this.textBox13 = new TextBox();
            this.textBox22 = new TextBox();
            this.textBox25 = new TextBox();
            this.textBox18 = new TextBox();
            this.textBox24 = new TextBox();
            this.textBox6 = new TextBox();
            this.textBox38 = new TextBox();
            this.textBox21 = new TextBox();
            this.objSocialURLPC = new ObjectDataSource();
            this.groupFooterSection = new GroupFooterSection();
            this.groupHeaderSection = new GroupHeaderSection();
            this.groupFooterSection1 = new GroupFooterSection();
            this.groupHeaderSection1 = new GroupHeaderSection();
            this.groupFooterSection2 = new GroupFooterSection();
            this.groupHeaderSection2 = new GroupHeaderSection();
            this.groupFooterSection3 = new GroupFooterSection();
            this.groupHeaderSection3 = new GroupHeaderSection();
            this.panel1 = new Panel();
            this.textBox14 = new TextBox();
            this.textBox9 = new TextBox();
            this.pictureBox2 = new PictureBox();
            this.txtDate = new TextBox();
            this.txtDays = new TextBox();
            this.groupFooterSection4 = new GroupFooterSection();
            this.groupHeaderSection4 = new GroupHeaderSection();
            this.panel2 = new Panel();
            this.pageHeaderSection1 = new PageHeaderSection();
            this.txtHeader = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.detail = new DetailSection();
            this.pageFooterSection1 = new PageFooterSection();
            this.shape1 = new Shape();
            this.textBox28 = new TextBox();
            this.textBox27 = new TextBox();
            this.textBox26 = new TextBox();
            ((ISupportInitialize)this).BeginInit();
            //
            // table1
            //
            this.table1.Action = null;
            this.table1.Bindings.Add(new Binding("DataSource", "= ReportItem.DataObject"));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Cm(1.421)));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Cm(12.785)));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Cm(4.341)));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Cm(3.246)));
            this.table1.Body.Columns.Add(new TableBodyColumn(Unit.Cm(3.221)));
            this.table1.Body.Rows.Add(new TableBodyRow(Unit.Cm(0.784)));
            this.table1.Body.Rows.Add(new TableBodyRow(Unit.Cm(0.784)));
            this.table1.Body.SetCellContent(0, 1, this.textBox36);
            this.table1.Body.SetCellContent(0, 3, this.textBox7);
            this.table1.Body.SetCellContent(1, 1, this.textBox8);
            this.table1.Body.SetCellContent(1, 3, this.textBox15);
            this.table1.Body.SetCellContent(0, 0, this.textBox20);
            this.table1.Body.SetCellContent(1, 0, this.textBox23);
            this.table1.Body.SetCellContent(0, 2, this.textBox11);
            this.table1.Body.SetCellContent(1, 2, this.textBox13);
            this.table1.Body.SetCellContent(0, 4, this.textBox22);
            this.table1.Body.SetCellContent(1, 4, this.textBox25);
            tableGroup1.Name = "group17";
            tableGroup1.ReportItem = this.textBox18;
            tableGroup2.Name = "group";
            tableGroup2.ReportItem = this.textBox24;
            tableGroup3.Name = "group2";
            tableGroup3.ReportItem = this.textBox6;
            tableGroup4.Name = "group16";
            tableGroup4.ReportItem = this.textBox38;
            tableGroup5.Name = "group4";
            tableGroup5.ReportItem = this.textBox21;
            this.table1.ColumnGroups.Add(tableGroup1);
            this.table1.ColumnGroups.Add(tableGroup2);
            this.table1.ColumnGroups.Add(tableGroup3);
            this.table1.ColumnGroups.Add(tableGroup4);
            this.table1.ColumnGroups.Add(tableGroup5);
            this.table1.ColumnHeadersPrintOnEveryPage = true;
            this.table1.DataSource = this.objSocialURLPC;
            this.table1.Items.AddRange(new ReportItemBase[] {
                this.textBox20,
                this.textBox36,
                this.textBox11,
                this.textBox7,
                this.textBox22,
                this.textBox23,
                this.textBox8,
                this.textBox13,
                this.textBox15,
                this.textBox25,
                this.textBox18,
                this.textBox24,
                this.textBox6,
                this.textBox38,
                this.textBox21});
            this.table1.KeepTogether = true;
            this.table1.Location = new PointU(Unit.Cm(0D), Unit.Cm(0D));
            this.table1.Name = "table1";
            this.table1.NoDataMessage = "No URLs to display";
            tableGroup6.Name = "group23";
            detailTableGroup.ChildGroups.Add(tableGroup6);
            detailTableGroup.Groupings.Add(new Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            tableGroup8.Name = "group25";
            tableGroup7.ChildGroups.Add(tableGroup8);
            tableGroup7.Name = "group24";
            this.table1.RowGroups.Add(detailTableGroup);
            this.table1.RowGroups.Add(tableGroup7);
            this.table1.RowHeadersPrintOnEveryPage = true;
            this.table1.Size = new SizeU(Unit.Cm(25.014), Unit.Cm(2.352));
            this.table1.Style.BorderColor.Default = Color.Silver;
            this.table1.Style.BorderStyle.Default = BorderType.Solid;
            this.table1.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.table1.Style.LineColor = Color.Silver;
            this.table1.Style.LineWidth = Unit.Point(5D);
            this.table1.Style.Padding.Bottom = Unit.Cm(0D);
            this.table1.Style.Padding.Left = Unit.Pixel(0D);
            this.table1.Style.Padding.Right = Unit.Pixel(0D);
            this.table1.Style.Padding.Top = Unit.Pixel(0D);
            this.table1.Style.VerticalAlign = VerticalAlign.Middle;
            this.table1.StyleName = "SiteTable";
            //
            // textBox36
            //
            navigateToUrlAction1.Url = "= Validate.validateURL(Fields.URL)";
            this.textBox36.Action = navigateToUrlAction1;
            this.textBox36.CanGrow = false;
            this.textBox36.CanShrink = false;
            formattingRule1.Filters.Add(new Filter("= RowNumber(\"table1\")%2", FilterOperator.Equal, "=0"));
            formattingRule1.Style.BackgroundColor = Color.FromArgb(238, 238, 238);
            this.textBox36.ConditionalFormatting.AddRange(new FormattingRule[] { formattingRule1 });
            this.textBox36.Name = "textBox36";
            this.textBox36.Size = new SizeU(Unit.Cm(12.785), Unit.Cm(0.784));
            this.textBox36.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox36.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox36.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox36.Style.Color = Color.FromArgb(8, 152, 225);
            this.textBox36.Style.Font.Size = Unit.Pixel(12D);
            this.textBox36.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox36.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox36.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox36.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox36.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox36.TextWrap = false;
            this.textBox36.ToolTip.Text = "= Fields.URL";
            this.textBox36.ToolTip.Title = "Full URL";
            this.textBox36.Value = "= IIf(NullValidation.checkNull(Fields.URL)>0, Fields.URL,\"No URLs to display\")\r\n";
            //
            // textBox7
            //
            this.textBox7.ConditionalFormatting.AddRange(new FormattingRule[] { formattingRule1 });
            this.textBox7.Format = "{0}";
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new SizeU(Unit.Cm(3.246), Unit.Cm(0.784));
            this.textBox7.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox7.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox7.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox7.Style.Font.Size = Unit.Pixel(12D);
            this.textBox7.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox7.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox7.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox7.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox7.Style.TextAlign = HorizontalAlign.Right;
            this.textBox7.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox7.Value = "= Fields.ACTIVETIME >= 0 ? Time.SecondsToTime(CInt(Fields.ACTIVETIME)) : \"\"";
            //
            // textBox8
            //
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new SizeU(Unit.Cm(12.785), Unit.Cm(0.784));
            this.textBox8.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox8.Style.BorderStyle.Default = BorderType.Solid;
            this.textBox8.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox8.Style.Color = Color.Blue;
            this.textBox8.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox8.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox8.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox8.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox8.StyleName = "";
            //
            // textBox15
            //
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new SizeU(Unit.Cm(3.246), Unit.Cm(0.784));
            this.textBox15.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox15.Style.BorderStyle.Default = BorderType.Solid;
            this.textBox15.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox15.Style.Font.Bold = true;
            this.textBox15.Style.Font.Size = Unit.Pixel(14D);
            this.textBox15.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox15.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox15.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox15.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox15.Style.TextAlign = HorizontalAlign.Right;
            this.textBox15.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox15.Value = "= Fields.ACTIVETIME>=0  ? Time.SecondsToTime(CInt(Sum(Fields.ACTIVETIME))):\"\"";
            //
            // textBox20
            //
            this.textBox20.CanShrink = true;
            this.textBox20.ConditionalFormatting.AddRange(new FormattingRule[] { formattingRule1 });
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new SizeU(Unit.Cm(1.421), Unit.Cm(0.784));
            this.textBox20.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox20.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox20.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox20.Style.Color = Color.Black;
            this.textBox20.Style.Font.Size = Unit.Pixel(12D);
            this.textBox20.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox20.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox20.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox20.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox20.Style.TextAlign = HorizontalAlign.Right;
            this.textBox20.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox20.StyleName = "";
            this.textBox20.Value = "= RowNumber(\"table1\")";
            //
            // textBox23
            //
            this.textBox23.CanShrink = true;
            formattingRule2.Filters.Add(new Filter("= RowNumber(\"table1\")%2", FilterOperator.Equal, "=0"));
            formattingRule2.Style.BackgroundColor = Color.FromArgb(232, 232, 232);
            this.textBox23.ConditionalFormatting.AddRange(new FormattingRule[] { formattingRule2 });
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new SizeU(Unit.Cm(1.421), Unit.Cm(0.784));
            this.textBox23.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox23.Style.BorderStyle.Default = BorderType.Solid;
            this.textBox23.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox23.Style.Color = Color.Blue;
            this.textBox23.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox23.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox23.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox23.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox23.StyleName = "";
            //
            // textBox11
            //
            formattingRule3.Filters.Add(new Filter("= RowNumber(\"table1\")%2", FilterOperator.Equal, "=0"));
            formattingRule3.Style.BackgroundColor = Color.FromArgb(238, 238, 238);
            this.textBox11.ConditionalFormatting.AddRange(new FormattingRule[] { formattingRule3 });
            this.textBox11.Format = "{0:dd-MM-yyyy hh:mm}";
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new SizeU(Unit.Cm(4.341), Unit.Cm(0.784));
            this.textBox11.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox11.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox11.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox11.Style.Font.Size = Unit.Pixel(12D);
            this.textBox11.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox11.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox11.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox11.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox11.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox11.StyleName = "";
            this.textBox11.Value = "= Len(Trim(CStr(Fields.VISITEDTIME))) > 0 ? Time.DateTimeformat(Fields.VISITEDTIME): \" \"";
            //
            // textBox13
            //
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new SizeU(Unit.Cm(4.341), Unit.Cm(0.784));
            this.textBox13.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox13.Style.BorderStyle.Default = BorderType.Solid;
            this.textBox13.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox13.Style.Font.Bold = true;
            this.textBox13.Style.Font.Size = Unit.Pixel(14D);
            this.textBox13.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox13.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox13.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox13.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox13.Style.TextAlign = HorizontalAlign.Right;
            this.textBox13.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            this.textBox13.Value = "=Sum(Fields.ACTIVETIME) >= 0 ? \"Total:\" : \" \"";
            //
            // textBox22
            //
            this.textBox22.ConditionalFormatting.AddRange(new FormattingRule[] { formattingRule1 });
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new SizeU(Unit.Cm(3.221), Unit.Cm(0.784));
            this.textBox22.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox22.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox22.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox22.Style.Font.Size = Unit.Pixel(12D);
            this.textBox22.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox22.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox22.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox22.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox22.Style.TextAlign = HorizontalAlign.Right;
            this.textBox22.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox22.StyleName = "";
            this.textBox22.Value = "= Fields.SESSIONPERIOD >= 0 ? Time.SecondsToTime(Fields.SESSIONPERIOD) : \"\"";
            //
            // textBox25
            //
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new SizeU(Unit.Cm(3.221), Unit.Cm(0.784));
            this.textBox25.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox25.Style.BorderStyle.Default = BorderType.Solid;
            this.textBox25.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox25.Style.Font.Bold = true;
            this.textBox25.Style.Font.Size = Unit.Pixel(14D);
            this.textBox25.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox25.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox25.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox25.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox25.Style.TextAlign = HorizontalAlign.Right;
            this.textBox25.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox25.StyleName = "";
            this.textBox25.Value = "= Fields.SESSIONPERIOD >=0  ? Time.SecondsToTime(CInt(Sum(Fields.SESSIONPERIOD))):\"\"";
            //
            // textBox18
            //
            this.textBox18.CanShrink = true;
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new SizeU(Unit.Cm(1.421), Unit.Cm(0.784));
            this.textBox18.Style.BackgroundColor = Color.FromArgb(232, 232, 232);
            this.textBox18.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox18.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox18.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox18.Style.Font.Bold = true;
            this.textBox18.Style.LineColor = Color.FromArgb(236, 236, 236);
            this.textBox18.Style.LineWidth = Unit.Point(2D);
            this.textBox18.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox18.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox18.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox18.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox18.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox18.StyleName = "";
            //
            // textBox24
            //
            sortingAction1.SortingExpression = "= Fields.URL";
            sortingAction1.Targets.AddRange(new IActionTarget[] { this.table1 });
            this.textBox24.Action = sortingAction1;
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new SizeU(Unit.Cm(12.785), Unit.Cm(0.784));
            this.textBox24.Style.BackgroundColor = Color.FromArgb(232, 232, 232);
            this.textBox24.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox24.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox24.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox24.Style.Color = Color.Black;
            this.textBox24.Style.Font.Bold = true;
            this.textBox24.Style.Font.Size = Unit.Pixel(12D);
            this.textBox24.Style.LineColor = Color.FromArgb(236, 236, 236);
            this.textBox24.Style.LineWidth = Unit.Point(2D);
            this.textBox24.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox24.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox24.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox24.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox24.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox24.Value = " URL";
            //
            // textBox6
            //
            sortingAction2.SortingExpression = "= Fields.VISITEDTIME";
            sortingAction2.Targets.AddRange(new IActionTarget[] { this.table1 });
            this.textBox6.Action = sortingAction2;
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new SizeU(Unit.Cm(4.341), Unit.Cm(0.784));
            this.textBox6.Style.BackgroundColor = Color.FromArgb(232, 232, 232);
            this.textBox6.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox6.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox6.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox6.Style.Font.Bold = true;
            this.textBox6.Style.Font.Size = Unit.Pixel(12D);
            this.textBox6.Style.LineColor = Color.FromArgb(236, 236, 236);
            this.textBox6.Style.LineWidth = Unit.Point(2D);
            this.textBox6.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox6.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox6.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox6.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox6.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox6.StyleName = "";
            this.textBox6.Value = "Start Date";
            //
            // textBox38
            //
            sortingAction3.SortingExpression = "= Fields.ACTIVETIME";
            sortingAction3.Targets.AddRange(new IActionTarget[] { this.table1 });
            this.textBox38.Action = sortingAction3;
            this.textBox38.Name = "textBox38";
            this.textBox38.Size = new SizeU(Unit.Cm(3.246), Unit.Cm(0.784));
            this.textBox38.Style.BackgroundColor = Color.FromArgb(232, 232, 232);
            this.textBox38.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox38.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox38.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox38.Style.Color = Color.Black;
            this.textBox38.Style.Font.Bold = true;
            this.textBox38.Style.Font.Size = Unit.Pixel(12D);
            this.textBox38.Style.LineColor = Color.FromArgb(236, 236, 236);
            this.textBox38.Style.LineWidth = Unit.Point(2D);
            this.textBox38.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox38.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox38.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox38.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox38.Style.TextAlign = HorizontalAlign.Right;
            this.textBox38.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox38.Value = "Active Time";
            //
            // textBox21
            //
            sortingAction4.SortingExpression = "= Fields.SESSIONPERIOD";
            sortingAction4.Targets.AddRange(new IActionTarget[] { this.table1 });
            this.textBox21.Action = sortingAction4;
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new SizeU(Unit.Cm(3.221), Unit.Cm(0.784));
            this.textBox21.Style.BackgroundColor = Color.FromArgb(232, 232, 232);
            this.textBox21.Style.BorderColor.Default = Color.FromArgb(223, 223, 223);
            this.textBox21.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox21.Style.BorderWidth.Default = Unit.Pixel(1D);
            this.textBox21.Style.Font.Bold = true;
            this.textBox21.Style.Font.Size = Unit.Pixel(12D);
            this.textBox21.Style.LineColor = Color.FromArgb(236, 236, 236);
            this.textBox21.Style.LineWidth = Unit.Point(2D);
            this.textBox21.Style.Padding.Bottom = Unit.Pixel(10D);
            this.textBox21.Style.Padding.Left = Unit.Pixel(10D);
            this.textBox21.Style.Padding.Right = Unit.Pixel(10D);
            this.textBox21.Style.Padding.Top = Unit.Pixel(10D);
            this.textBox21.Style.TextAlign = HorizontalAlign.Right;
            this.textBox21.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox21.StyleName = "";
            this.textBox21.Value = "Total Time";
            //
            // objSocialURLPC
            //
            this.objSocialURLPC.DataMember = "SpecificsocialPC";
            this.objSocialURLPC.DataSource = typeof(dsTelerikReports);
            this.objSocialURLPC.Name = "objSocialURLPC";
            //
            // groupFooterSection
            //
            this.groupFooterSection.Height = Unit.Cm(0.132);
            this.groupFooterSection.Name = "groupFooterSection";
            this.groupFooterSection.Style.Visible = false;
            //
            // groupHeaderSection
            //
            this.groupHeaderSection.Height = Unit.Cm(0.132);
            this.groupHeaderSection.Name = "groupHeaderSection";
            this.groupHeaderSection.Style.Visible = false;
            //
            // groupFooterSection1
            //
            this.groupFooterSection1.Height = Unit.Cm(0.132);
            this.groupFooterSection1.Name = "groupFooterSection1";
            this.groupFooterSection1.Style.Visible = false;
            //
            // groupHeaderSection1
            //
            this.groupHeaderSection1.Height = Unit.Cm(0.132);
            this.groupHeaderSection1.Name = "groupHeaderSection1";
            //
            // groupFooterSection2
            //
            this.groupFooterSection2.Height = Unit.Cm(0.132);
            this.groupFooterSection2.Name = "groupFooterSection2";
            this.groupFooterSection2.Style.Visible = false;
            //
            // groupHeaderSection2
            //
            this.groupHeaderSection2.Height = Unit.Cm(0.132);
            this.groupHeaderSection2.Name = "groupHeaderSection2";
            this.groupHeaderSection2.Style.Visible = false;
            //
            // groupFooterSection3
            //
            this.groupFooterSection3.Height = Unit.Cm(0.132);
            this.groupFooterSection3.Name = "groupFooterSection3";
            this.groupFooterSection3.Style.Visible = false;
            //
            // groupHeaderSection3
            //
            this.groupHeaderSection3.Height = Unit.Cm(1.803);
            this.groupHeaderSection3.Items.AddRange(new ReportItemBase[] { this.panel1 });
            this.groupHeaderSection3.Name = "groupHeaderSection3";
            this.groupHeaderSection3.PageBreak = PageBreak.None;
            this.groupHeaderSection3.PrintOnEveryPage = true;
            //
            // panel1
            //
            this.panel1.Items.AddRange(new ReportItemBase[] {
                this.textBox14,
                this.textBox9,
                this.pictureBox2,
                this.txtDate,
                this.txtDays});
            this.panel1.Location = new PointU(Unit.Cm(1.5), Unit.Cm(0D));
            this.panel1.Name = "panel1";
            this.panel1.Size = new SizeU(Unit.Cm(25.012), Unit.Cm(1.7));
            this.panel1.Style.BackgroundColor = Color.FromArgb(247, 247, 247);
            //
            // textBox14
            //
            this.textBox14.Location = new PointU(Unit.Cm(1.8), Unit.Cm(0.903));
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new SizeU(Unit.Cm(12.5), Unit.Cm(0.6));
            this.textBox14.Style.Color = Color.Black;
            this.textBox14.Style.Font.Bold = true;
            this.textBox14.ToolTip.Text = resources.GetString("textBox14.ToolTip.Text");
            this.textBox14.Value = resources.GetString("textBox14.Value");
            //
            // textBox9
            //
            this.textBox9.Location = new PointU(Unit.Cm(1.8), Unit.Cm(0.2));
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new SizeU(Unit.Cm(12.5), Unit.Cm(0.6));
            this.textBox9.Style.Color = Color.Black;
            this.textBox9.Style.Font.Bold = true;
            this.textBox9.Style.Font.Size = Unit.Pixel(24D);
            this.textBox9.TextWrap = false;
            this.textBox9.ToolTip.Text = "= StringCompare(Fields.COMPUTERNAME, Fields.COMPUTER_ALIAS) = 0 ? Fields.COMPUTERNAME :  Fields.COMPUTER_ALIAS";
            this.textBox9.Value = "= StringCompare(Fields.COMPUTERNAME, Fields.COMPUTER_ALIAS) = 0 ? Fields.COMPUTERNAME :  Fields.COMPUTER_ALIAS";
            //
            // pictureBox2
            //
            this.pictureBox2.Location = new PointU(Unit.Cm(0.2), Unit.Cm(0.2));
            this.pictureBox2.MimeType = "image/png";
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new SizeU(Unit.Cm(1.3), Unit.Cm(1.3));
            this.pictureBox2.Sizing = ImageSizeMode.ScaleProportional;
            this.pictureBox2.Style.Padding.Left = Unit.Cm(0D);
            this.pictureBox2.Value = resources.GetObject("pictureBox2.Value");
            //
            // txtDate
            //
            this.txtDate.Anchoring = AnchoringStyles.Top | AnchoringStyles.Bottom | AnchoringStyles.Left;
            this.txtDate.CanGrow = false;
            this.txtDate.CanShrink = false;
            this.txtDate.Location = new PointU(Unit.Cm(16.28), Unit.Cm(0.4));
            this.txtDate.Multiline = false;
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new SizeU(Unit.Cm(8.732), Unit.Cm(0.4));
            this.txtDate.Style.Padding.Left = Unit.Pixel(10D);
            this.txtDate.Style.Padding.Right = Unit.Pixel(10D);
            this.txtDate.Style.TextAlign = HorizontalAlign.Right;
            this.txtDate.Style.VerticalAlign = VerticalAlign.Middle;
            this.txtDate.Value = "";
            //
            // txtDays
            //
            this.txtDays.Anchoring = AnchoringStyles.Top | AnchoringStyles.Right;
            this.txtDays.CanShrink = false;
            this.txtDays.Location = new PointU(Unit.Cm(19.068), Unit.Cm(0.903));
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new SizeU(Unit.Cm(5.944), Unit.Cm(0.4));
            this.txtDays.Style.Padding.Left = Unit.Pixel(10D);
            this.txtDays.Style.Padding.Right = Unit.Pixel(10D);
            this.txtDays.Style.TextAlign = HorizontalAlign.Right;
            this.txtDays.Style.VerticalAlign = VerticalAlign.Middle;
            this.txtDays.Value = "";
            //
            // groupFooterSection4
            //
            this.groupFooterSection4.Height = Unit.Cm(0.132);
            this.groupFooterSection4.Name = "groupFooterSection4";
            this.groupFooterSection4.Style.Visible = false;
            //
            // groupHeaderSection4
            //
            this.groupHeaderSection4.Height = Unit.Cm(2.5);
            this.groupHeaderSection4.Items.AddRange(new ReportItemBase[] { this.panel2 });
            this.groupHeaderSection4.Name = "groupHeaderSection4";
            this.groupHeaderSection4.PageBreak = PageBreak.After;
            //
            // panel2
            //
            this.panel2.Items.AddRange(new ReportItemBase[] { this.table1 });
            this.panel2.Location = new PointU(Unit.Cm(1.5), Unit.Cm(0D));
            this.panel2.Name = "panel2";
            this.panel2.Size = new SizeU(Unit.Cm(25.012), Unit.Cm(2.353));
            //
            // pageHeaderSection1
            //
            this.pageHeaderSection1.Height = Unit.Cm(1.6);
            this.pageHeaderSection1.Items.AddRange(new ReportItemBase[] {
                this.txtHeader,
                this.pictureBox1});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            //
            // txtHeader
            //
            this.txtHeader.Location = new PointU(Unit.Cm(1.5), Unit.Cm(0.5));
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Size = new SizeU(Unit.Cm(10.7), Unit.Cm(0.6));
            this.txtHeader.Style.BackgroundColor = Color.White;
            this.txtHeader.Style.Color = Color.Black;
            this.txtHeader.Style.Font.Bold = true;
            this.txtHeader.Style.Font.Size = Unit.Pixel(17D);
            this.txtHeader.Style.TextAlign = HorizontalAlign.Left;
            this.txtHeader.Value = "";
            //
            // pictureBox1
            //
            this.pictureBox1.Location = new PointU(Unit.Cm(22D), Unit.Cm(0.3));
            this.pictureBox1.MimeType = "";
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new SizeU(Unit.Cm(4.512), Unit.Cm(1D));
            this.pictureBox1.Sizing = ImageSizeMode.ScaleProportional;
            this.pictureBox1.Style.TextAlign = HorizontalAlign.Right;
            this.pictureBox1.Value = "= assignLogo.assignLogo()";
            //
            // detail
            //
            this.detail.Height = Unit.Cm(0.132);
            this.detail.Name = "detail";
            this.detail.Style.Visible = false;
            //
            // pageFooterSection1
            //
            this.pageFooterSection1.Height = Unit.Cm(1.306);
            this.pageFooterSection1.Items.AddRange(new ReportItemBase[] {
                this.shape1,
                this.textBox28,
                this.textBox27,
                this.textBox26});
            this.pageFooterSection1.Name = "pageFooterSection1";
            //
            // shape1
            //
            this.shape1.Location = new PointU(Unit.Cm(1.5), Unit.Cm(0.106));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new SizeU(Unit.Cm(25.065), Unit.Cm(0.271));
            this.shape1.Style.Visible = true;
            //
            // textBox28
            //
            this.textBox28.CanGrow = false;
            this.textBox28.CanShrink = false;
            this.textBox28.Location = new PointU(Unit.Cm(1.5), Unit.Cm(0.459));
            this.textBox28.Multiline = false;
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new SizeU(Unit.Cm(6.232), Unit.Cm(0.494));
            this.textBox28.Style.Color = Color.FromArgb(147, 147, 147);
            this.textBox28.Style.Font.Size = Unit.Point(8D);
            this.textBox28.Style.Padding.Left = Unit.Pixel(0D);
            this.textBox28.Style.Padding.Right = Unit.Pixel(0D);
            this.textBox28.Style.TextAlign = HorizontalAlign.Left;
            this.textBox28.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox28.Value = "= Time.footerDate()";
            //
            // textBox27
            //
            this.textBox27.Location = new PointU(Unit.Cm(11.43), Unit.Cm(0.459));
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new SizeU(Unit.Cm(6.1), Unit.Cm(0.494));
            this.textBox27.Style.Color = Color.Gray;
            this.textBox27.Style.Font.Size = Unit.Point(8D);
            this.textBox27.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox27.Value = "Copyright © BelreRix BrowseReporter";
            //
            // textBox26
            //
            this.textBox26.Location = new PointU(Unit.Cm(23.7), Unit.Cm(0.459));
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new SizeU(Unit.Cm(2.812), Unit.Cm(0.494));
            this.textBox26.Style.Color = Color.Gray;
            this.textBox26.Style.Font.Size = Unit.Point(8D);
            this.textBox26.Style.TextAlign = HorizontalAlign.Right;
            this.textBox26.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox26.Value = "=PageNumber";
            //
            // SocialMediaActivityURL
            //
            this.DataSource = this.objSocialURLPC;
            grpParent.DocumentMapText = "= Fields.COMPUTERGROUPNAME";
            grpParent.GroupFooter = this.groupFooterSection;
            grpParent.GroupHeader = this.groupHeaderSection;
            grpParent.Groupings.Add(new Grouping("= Fields.COMPUTERGROUPNAME"));
            grpParent.Name = "grpParent";
            grpParent.Sortings.Add(new Sorting("= Fields.COMPUTERGROUPNAME", SortDirection.Asc));
            grpComputerName.DocumentMapText = "= Fields.COMPUTERNAME";
            grpComputerName.GroupFooter = this.groupFooterSection1;
            grpComputerName.GroupHeader = this.groupHeaderSection1;
            grpComputerName.Groupings.Add(new Grouping("= Fields.COMPUTERNAME"));
            grpComputerName.Name = "grpComputerName";
            grpComputerName.Sortings.Add(new Sorting("= Fields.COMPUTERNAME", SortDirection.Asc));
            grpComputerAlias.GroupFooter = this.groupFooterSection2;
            grpComputerAlias.GroupHeader = this.groupHeaderSection2;
            grpComputerAlias.Groupings.Add(new Grouping("= Fields.COMPUTER_ALIAS"));
            grpComputerAlias.Name = "grpComputerAlias";
            grpComputerAlias.Sortings.Add(new Sorting("= Fields.COMPUTER_ALIAS", SortDirection.Asc));
            grpUserName.DocumentMapText = "= Fields.USERNAME";
            grpUserName.GroupFooter = this.groupFooterSection3;
            grpUserName.GroupHeader = this.groupHeaderSection3;
            grpUserName.Groupings.Add(new Grouping("= Fields.USERNAME"));
            grpUserName.Name = "grpUserName";
            grpUserName.Sortings.Add(new Sorting("= Fields.USERNAME", SortDirection.Asc));
            grpDetail.GroupFooter = this.groupFooterSection4;
            grpDetail.GroupHeader = this.groupHeaderSection4;
            grpDetail.Name = "grpdetail";
            this.Groups.AddRange(new Group[] {
                grpParent,
                grpComputerName,
                grpComputerAlias,
                grpUserName,
                grpDetail});
            this.Items.AddRange(new ReportItemBase[] {
                this.groupHeaderSection,
                this.groupFooterSection,
                this.groupHeaderSection1,
                this.groupFooterSection1,
                this.groupHeaderSection2,
                this.groupFooterSection2,
                this.groupHeaderSection3,
                this.groupFooterSection3,
                this.groupHeaderSection4,
                this.groupFooterSection4,
                this.pageHeaderSection1,
                this.detail,
                this.pageFooterSection1});
            this.Name = "SocialMediaActivityURL";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new MarginsU(Unit.Cm(0D), Unit.Cm(0D), Unit.Cm(1D), Unit.Cm(0.5));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new ISelector[] {
                new TypeSelector(typeof(TextItemBase)),
                new TypeSelector(typeof(HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            this.StyleSheet.AddRange(new StyleRule[] { styleRule1 });
            this.Width = Unit.Cm(27.94);
            ((ISupportInitialize)this).EndInit();
        }
    }
}

/*
 * Builds a landscape, letter-size Telerik report that nests groups by computer group, computer
 * name, alias and user name, repeats a user header panel on every page, and lists each innermost
 * group's rows in a sortable, striped table. The constructor calls InitializeComponent, which
 * builds the whole layout. The internal fields let other code in the assembly reach the header
 * text, date, days, logo and table after construction.
 */
namespace CalreLix.Telerik_Reports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    
    public class LandScape : Telerik.Reporting.Report
    {
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.GroupFooterSection groupFooterSection3;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection3;
        private Telerik.Reporting.GroupFooterSection groupFooterSection2;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection2;
        private Telerik.Reporting.GroupFooterSection groupFooterSection1;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection1;
        private Telerik.Reporting.GroupFooterSection groupFooterSection;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.PictureBox pictureBox2;
        /// <summary>
        /// Both start with empty values; being internal, code elsewhere in the assembly can fill
        /// them.
        /// </summary>
        internal Telerik.Reporting.TextBox txtDate;
        internal Telerik.Reporting.TextBox txtDays;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection4;
        private Telerik.Reporting.Panel panel2;
        /// <summary>
        /// Bound to the enclosing group's data. Its five column widths sum to 25.012 cm
        /// (1.399+12.586+4.273+3.195+3.559), the same width as the panels and the footer line, so
        /// resizing one column means adjusting those too.
        /// </summary>
        internal Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox36;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox38;
        private Telerik.Reporting.GroupFooterSection groupFooterSection4;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.Panel panel3;
        internal Telerik.Reporting.TextBox textBox1;
        internal Telerik.Reporting.TextBox textBox5;
        internal Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox11;
        internal Telerik.Reporting.PictureBox pictureBox1;
        internal Telerik.Reporting.TextBox txtHeader;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox9;

        public LandScape()
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();
        }
        /// <summary>
        /// Groups are added outermost first, so their order sets the nesting. groupDetails has no
        /// grouping expression, and its header breaks the page before each table. The 27.94 cm
        /// width equals 11 inches, the long side of letter paper.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule3 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.DescendantSelector descendantSelector1 = new Telerik.Reporting.Drawing.DescendantSelector();
            Telerik.Reporting.Drawing.StyleRule styleRule5 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.DescendantSelector descendantSelector2 = new Telerik.Reporting.Drawing.DescendantSelector();
            Telerik.Reporting.Drawing.StyleRule styleRule6 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule7 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.DescendantSelector descendantSelector3 = new Telerik.Reporting.Drawing.DescendantSelector();
            Telerik.Reporting.Drawing.StyleRule styleRule8 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.DescendantSelector descendantSelector4 = new Telerik.Reporting.Drawing.DescendantSelector();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LandScape));
            Telerik.Reporting.SortingAction sortingAction1 = new Telerik.Reporting.SortingAction();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.NavigateToUrlAction navigateToUrlAction1 = new Telerik.Reporting.NavigateToUrlAction();
            Telerik.Reporting.Drawing.FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule2 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule3 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.SortingAction sortingAction2 = new Telerik.Reporting.SortingAction();
            Telerik.Reporting.SortingAction sortingAction3 = new Telerik.Reporting.SortingAction();
            Telerik.Reporting.SortingAction sortingAction4 = new Telerik.Reporting.SortingAction();
            Telerik.Reporting.Group group1 = new Telerik.Reporting.Group();
            Telerik.Reporting.Group group2 = new Telerik.Reporting.Group();
            Telerik.Reporting.Group group3 = new Telerik.Reporting.Group();
            Telerik.Reporting.Group group4 = new Telerik.Reporting.Group();
            Telerik.Reporting.Group group5 = new Telerik.Reporting.Group();
            textBox18 = new Telerik.Reporting.TextBox();
            textBox24 = new Telerik.Reporting.TextBox();
            table1 = new Telerik.Reporting.Table();
            textBox36 = new Telerik.Reporting.TextBox();
            textBox3 = new Telerik.Reporting.TextBox();
            textBox7 = new Telerik.Reporting.TextBox();
            textBox8 = new Telerik.Reporting.TextBox();
            textBox12 = new Telerik.Reporting.TextBox();
            textBox15 = new Telerik.Reporting.TextBox();
            textBox20 = new Telerik.Reporting.TextBox();
            textBox23 = new Telerik.Reporting.TextBox();
            textBox13 = new Telerik.Reporting.TextBox();
            textBox17 = new Telerik.Reporting.TextBox();
            textBox2 = new Telerik.Reporting.TextBox();
            textBox38 = new Telerik.Reporting.TextBox();
            textBox10 = new Telerik.Reporting.TextBox();
            groupFooterSection = new Telerik.Reporting.GroupFooterSection();
            groupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            groupFooterSection1 = new Telerik.Reporting.GroupFooterSection();
            groupHeaderSection1 = new Telerik.Reporting.GroupHeaderSection();
            groupFooterSection2 = new Telerik.Reporting.GroupFooterSection();
            groupHeaderSection2 = new Telerik.Reporting.GroupHeaderSection();
            groupFooterSection3 = new Telerik.Reporting.GroupFooterSection();
            groupHeaderSection3 = new Telerik.Reporting.GroupHeaderSection();
            panel1 = new Telerik.Reporting.Panel();
            textBox14 = new Telerik.Reporting.TextBox();
            textBox9 = new Telerik.Reporting.TextBox();
            pictureBox2 = new Telerik.Reporting.PictureBox();
            txtDate = new Telerik.Reporting.TextBox();
            txtDays = new Telerik.Reporting.TextBox();
            groupFooterSection4 = new Telerik.Reporting.GroupFooterSection();
            groupHeaderSection4 = new Telerik.Reporting.GroupHeaderSection();
            panel2 = new Telerik.Reporting.Panel();
            detail = new Telerik.Reporting.DetailSection();
            pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            shape1 = new Telerik.Reporting.Shape();
            textBox4 = new Telerik.Reporting.TextBox();
            panel3 = new Telerik.Reporting.Panel();
            textBox1 = new Telerik.Reporting.TextBox();
            textBox5 = new Telerik.Reporting.TextBox();
            textBox6 = new Telerik.Reporting.TextBox();
            textBox11 = new Telerik.Reporting.TextBox();
            pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            txtHeader = new Telerik.Reporting.TextBox();
            pictureBox1 = new Telerik.Reporting.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBox18
            // 
            textBox18.CanShrink = true;
            textBox18.Name = "textBox18";
            textBox18.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.399D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox18.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            textBox18.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox18.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox18.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox18.Style.Font.Bold = true;
            textBox18.Style.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            textBox18.Style.LineWidth = new Telerik.Reporting.Drawing.Unit(2D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox18.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox18.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox18.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox18.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox18.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox18.StyleName = "";
            // 
            // textBox24
            // 
            sortingAction1.SortingExpression = "= Fields.URL ";
            sortingAction1.Targets.Add(table1);
            textBox24.Action = sortingAction1;
            textBox24.Name = "textBox24";
            textBox24.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.586D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox24.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            textBox24.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox24.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox24.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox24.Style.Color = System.Drawing.Color.Black;
            textBox24.Style.Font.Bold = true;
            textBox24.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox24.Style.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            textBox24.Style.LineWidth = new Telerik.Reporting.Drawing.Unit(2D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox24.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox24.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox24.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox24.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox24.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // table1
            // 
            table1.Action = null;
            table1.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= ReportItem.DataObject"));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.399D)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(12.586D)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.273D)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.195D)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.559D)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.784D)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.784D)));
            table1.Body.SetCellContent(0, 1, textBox36);
            table1.Body.SetCellContent(0, 2, textBox3);
            table1.Body.SetCellContent(0, 3, textBox7);
            table1.Body.SetCellContent(1, 1, textBox8);
            table1.Body.SetCellContent(1, 2, textBox12);
            table1.Body.SetCellContent(1, 3, textBox15);
            table1.Body.SetCellContent(0, 0, textBox20);
            table1.Body.SetCellContent(1, 0, textBox23);
            table1.Body.SetCellContent(0, 4, textBox13);
            table1.Body.SetCellContent(1, 4, textBox17);
            tableGroup1.Name = "group17";
            tableGroup1.ReportItem = textBox18;
            tableGroup2.Name = "group";
            tableGroup2.ReportItem = textBox24;
            tableGroup3.Name = "group9";
            tableGroup3.ReportItem = textBox2;
            tableGroup4.Name = "group16";
            tableGroup4.ReportItem = textBox38;
            tableGroup5.Name = "group1";
            tableGroup5.ReportItem = textBox10;
            table1.ColumnGroups.Add(tableGroup1);
            table1.ColumnGroups.Add(tableGroup2);
            table1.ColumnGroups.Add(tableGroup3);
            table1.ColumnGroups.Add(tableGroup4);
            table1.ColumnGroups.Add(tableGroup5);
            table1.ColumnHeadersPrintOnEveryPage = true;
            table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            textBox20,
            textBox36,
            textBox3,
            textBox7,
            textBox13,
            textBox23,
            textBox8,
            textBox12,
            textBox15,
            textBox17,
            textBox18,
            textBox2,
            textBox38,
            textBox10,
            textBox24});
            table1.KeepTogether = true;
            table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            table1.Name = "table1";
            table1.NoDataMessage = "No URLs to display";
            tableGroup6.Name = "group23";
            tableGroup7.ChildGroups.Add(tableGroup6);
            tableGroup7.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup7.Name = "detailTableGroup";
            tableGroup8.Name = "group25";
            tableGroup9.ChildGroups.Add(tableGroup8);
            tableGroup9.Name = "group24";
            table1.RowGroups.Add(tableGroup7);
            table1.RowGroups.Add(tableGroup9);
            table1.RowHeadersPrintOnEveryPage = true;
            table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.012D), Telerik.Reporting.Drawing.Unit.Cm(2.352D));
            table1.Style.BorderColor.Default = System.Drawing.Color.Silver;
            table1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            table1.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            table1.Style.LineColor = System.Drawing.Color.Silver;
            table1.Style.LineWidth = new Telerik.Reporting.Drawing.Unit(5D, Telerik.Reporting.Drawing.UnitType.Point);
            table1.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Cm(0D);
            table1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            table1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            table1.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            table1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            table1.StyleName = "SiteTable";
            // 
            // textBox36
            // 
            navigateToUrlAction1.Url = "= Fields.URL";
            textBox36.Action = navigateToUrlAction1;
            textBox36.CanGrow = false;
            textBox36.CanShrink = false;
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("= RowNumber(\"table1\")%2", Telerik.Reporting.FilterOperator.Equal, "=0"));
            formattingRule1.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            textBox36.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1});
            textBox36.Name = "textBox36";
            textBox36.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.586D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox36.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox36.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox36.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox36.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(152)))), ((int)(((byte)(225)))));
            textBox36.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox36.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox36.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox36.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox36.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox36.TextWrap = false;
            textBox36.ToolTip.Text = "= Fields.URL";
            textBox36.ToolTip.Title = "Full URL";
            // 
            // textBox3
            // 
            textBox3.Action = null;
            textBox3.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1});
            textBox3.Culture = new System.Globalization.CultureInfo("");
            textBox3.Format = "{0:MM/dd/yyyy - hh:mm tt}";
            textBox3.Name = "textBox3";
            textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.273D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox3.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox3.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox3.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox3.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox3.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox3.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox7
            // 
            textBox7.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1});
            textBox7.Format = "{0}";
            textBox7.Name = "textBox7";
            textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.195D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox7.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox7.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox7.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox7.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox7.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox7.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox7.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox8
            // 
            textBox8.Name = "textBox8";
            textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.586D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox8.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox8.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox8.Style.Color = System.Drawing.Color.Blue;
            textBox8.Style.Padding.Left = new Telerik.Reporting.Drawing.Unit(0D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox8.Style.Padding.Right = new Telerik.Reporting.Drawing.Unit(0D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox8.StyleName = "";
            // 
            // textBox12
            // 
            textBox12.Name = "textBox12";
            textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.273D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox12.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox12.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox12.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox12.Style.Font.Bold = true;
            textBox12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(14D);
            textBox12.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox12.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox12.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox12.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox12.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox12.StyleName = "";
            // 
            // textBox15
            // 
            textBox15.Name = "textBox15";
            textBox15.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.195D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox15.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox15.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox15.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox15.Style.Font.Bold = true;
            textBox15.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(14D);
            textBox15.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            textBox15.Style.Padding.Left = new Telerik.Reporting.Drawing.Unit(0D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox15.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox15.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            textBox15.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox15.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox20
            // 
            textBox20.CanShrink = true;
            textBox20.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1});
            textBox20.Name = "textBox20";
            textBox20.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.399D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox20.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox20.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox20.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox20.Style.Color = System.Drawing.Color.Black;
            textBox20.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            textBox20.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox20.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox20.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox20.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox20.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox20.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox20.StyleName = "";
            // 
            // textBox23
            // 
            textBox23.CanShrink = true;
            formattingRule2.Filters.Add(new Telerik.Reporting.Filter("= RowNumber(\"table1\")%2", Telerik.Reporting.FilterOperator.Equal, "=0"));
            formattingRule2.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            textBox23.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule2});
            textBox23.Name = "textBox23";
            textBox23.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.399D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox23.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox23.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox23.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox23.Style.Color = System.Drawing.Color.Blue;
            textBox23.Style.Padding.Left = new Telerik.Reporting.Drawing.Unit(0D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox23.Style.Padding.Right = new Telerik.Reporting.Drawing.Unit(0D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox23.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox23.StyleName = "";
            // 
            // textBox13
            // 
            formattingRule3.Filters.Add(new Telerik.Reporting.Filter("= RowNumber(\"table1\")%2", Telerik.Reporting.FilterOperator.Equal, "=0"));
            formattingRule3.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            textBox13.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule3});
            textBox13.Name = "textBox13";
            textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.559D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox13.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox13.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox13.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox13.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox13.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox13.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox13.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox13.StyleName = "";
            // 
            // textBox17
            // 
            textBox17.Name = "textBox17";
            textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.559D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox17.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox17.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            textBox17.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox17.Style.Font.Bold = true;
            textBox17.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(14D);
            textBox17.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            textBox17.Style.Padding.Left = new Telerik.Reporting.Drawing.Unit(0D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox17.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox17.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            textBox17.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox17.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox2
            // 
            sortingAction2.SortingExpression = "= Fields.VISITEDTIME";
            sortingAction2.Targets.Add(table1);
            textBox2.Action = sortingAction2;
            textBox2.Name = "textBox2";
            textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.273D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox2.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            textBox2.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox2.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox2.Style.Color = System.Drawing.Color.Black;
            textBox2.Style.Font.Bold = true;
            textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox2.Style.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            textBox2.Style.LineWidth = new Telerik.Reporting.Drawing.Unit(2D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox2.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox2.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox2.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox2.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox38
            // 
            sortingAction3.SortingExpression = "= Fields.ACTIVEPERIOD";
            sortingAction3.Targets.Add(table1);
            textBox38.Action = sortingAction3;
            textBox38.Name = "textBox38";
            textBox38.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.195D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox38.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            textBox38.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox38.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox38.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox38.Style.Color = System.Drawing.Color.Black;
            textBox38.Style.Font.Bold = true;
            textBox38.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox38.Style.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            textBox38.Style.LineWidth = new Telerik.Reporting.Drawing.Unit(2D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox38.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox38.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox38.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox38.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox38.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox38.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox10
            // 
            sortingAction4.SortingExpression = "= Fields.SESSIONPERIOD";
            sortingAction4.Targets.Add(table1);
            textBox10.Action = sortingAction4;
            textBox10.Name = "textBox10";
            textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.559D), Telerik.Reporting.Drawing.Unit.Cm(0.784D));
            textBox10.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            textBox10.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            textBox10.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox10.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox10.Style.Font.Bold = true;
            textBox10.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox10.Style.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            textBox10.Style.LineWidth = new Telerik.Reporting.Drawing.Unit(2D, Telerik.Reporting.Drawing.UnitType.Point);
            textBox10.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox10.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox10.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox10.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox10.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox10.StyleName = "";
            // 
            // groupFooterSection
            // 
            groupFooterSection.Height = new Telerik.Reporting.Drawing.Unit(0.132D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupFooterSection.Name = "groupFooterSection";
            groupFooterSection.Style.Visible = false;
            // 
            // groupHeaderSection
            // 
            groupHeaderSection.Height = new Telerik.Reporting.Drawing.Unit(0.132D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupHeaderSection.Name = "groupHeaderSection";
            groupHeaderSection.Style.Visible = false;
            // 
            // groupFooterSection1
            // 
            groupFooterSection1.Height = new Telerik.Reporting.Drawing.Unit(0.132D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupFooterSection1.Name = "groupFooterSection1";
            groupFooterSection1.Style.Visible = false;
            // 
            // groupHeaderSection1
            // 
            groupHeaderSection1.Height = new Telerik.Reporting.Drawing.Unit(0.132D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupHeaderSection1.Name = "groupHeaderSection1";
            groupHeaderSection1.Style.Visible = false;
            // 
            // groupFooterSection2
            // 
            groupFooterSection2.Height = new Telerik.Reporting.Drawing.Unit(0.132D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupFooterSection2.Name = "groupFooterSection2";
            groupFooterSection2.Style.Visible = false;
            // 
            // groupHeaderSection2
            // 
            groupHeaderSection2.Height = new Telerik.Reporting.Drawing.Unit(0.132D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupHeaderSection2.Name = "groupHeaderSection2";
            groupHeaderSection2.Style.Visible = false;
            // 
            // groupFooterSection3
            // 
            groupFooterSection3.Height = new Telerik.Reporting.Drawing.Unit(0.132D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupFooterSection3.Name = "groupFooterSection3";
            groupFooterSection3.PageBreak = Telerik.Reporting.PageBreak.None;
            groupFooterSection3.Style.Visible = false;
            // 
            // groupHeaderSection3
            // 
            groupHeaderSection3.Height = new Telerik.Reporting.Drawing.Unit(1.803D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupHeaderSection3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            panel1});
            groupHeaderSection3.Name = "groupHeaderSection3";
            groupHeaderSection3.PageBreak = Telerik.Reporting.PageBreak.None;
            groupHeaderSection3.PrintOnEveryPage = true;
            // 
            // panel1
            // 
            panel1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            textBox14,
            textBox9,
            pictureBox2,
            txtDate,
            txtDays});
            panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            panel1.Name = "panel1";
            panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.012D), Telerik.Reporting.Drawing.Unit.Cm(1.7D));
            panel1.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            // 
            // textBox14
            // 
            textBox14.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.8D), Telerik.Reporting.Drawing.Unit.Cm(0.903D));
            textBox14.Name = "textBox14";
            textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.5D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            textBox14.Style.Color = System.Drawing.Color.Black;
            textBox14.Style.Font.Bold = true;
            textBox14.Value = "Computer/User: {Field}   Group: {Field}";
            // 
            // textBox9
            // 
            textBox9.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.8D), Telerik.Reporting.Drawing.Unit.Cm(0.2D));
            textBox9.Name = "textBox9";
            textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.5D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            textBox9.Style.Color = System.Drawing.Color.Black;
            textBox9.Style.Font.Bold = true;
            textBox9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(24D);
            textBox9.Value = "Computer Name / User Name";
            // 
            // pictureBox2
            // 
            pictureBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.2D), Telerik.Reporting.Drawing.Unit.Cm(0.2D));
            pictureBox2.MimeType = "image/png";
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.3D), Telerik.Reporting.Drawing.Unit.Cm(1.3D));
            pictureBox2.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            pictureBox2.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0D);
            pictureBox2.Value = ((object)(resources.GetObject("pictureBox2.Value")));
            // 
            // txtDate
            // 
            txtDate.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            txtDate.CanGrow = false;
            txtDate.CanShrink = false;
            txtDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(19.068D), Telerik.Reporting.Drawing.Unit.Cm(0.4D));
            txtDate.Multiline = false;
            txtDate.Name = "txtDate";
            txtDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.944D), Telerik.Reporting.Drawing.Unit.Cm(0.4D));
            txtDate.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            txtDate.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            txtDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            txtDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            txtDate.Value = "";
            // 
            // txtDays
            // 
            txtDays.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Right)));
            txtDays.CanShrink = false;
            txtDays.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(19.068D), Telerik.Reporting.Drawing.Unit.Cm(0.903D));
            txtDays.Name = "txtDays";
            txtDays.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.944D), Telerik.Reporting.Drawing.Unit.Cm(0.4D));
            txtDays.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            txtDays.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            txtDays.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            txtDays.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            txtDays.Value = "";
            // 
            // groupFooterSection4
            // 
            groupFooterSection4.Height = new Telerik.Reporting.Drawing.Unit(0.132D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupFooterSection4.Name = "groupFooterSection4";
            groupFooterSection4.PageBreak = Telerik.Reporting.PageBreak.After;
            groupFooterSection4.PrintAtBottom = false;
            groupFooterSection4.Style.Visible = false;
            // 
            // groupHeaderSection4
            // 
            groupHeaderSection4.Height = new Telerik.Reporting.Drawing.Unit(2.5D, Telerik.Reporting.Drawing.UnitType.Cm);
            groupHeaderSection4.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            panel2});
            groupHeaderSection4.Name = "groupHeaderSection4";
            groupHeaderSection4.PageBreak = Telerik.Reporting.PageBreak.Before;
            groupHeaderSection4.PrintOnEveryPage = false;
            // 
            // panel2
            // 
            panel2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            table1});
            panel2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            panel2.Name = "panel2";
            panel2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.012D), Telerik.Reporting.Drawing.Unit.Cm(2.353D));
            // 
            // detail
            // 
            detail.Height = new Telerik.Reporting.Drawing.Unit(0.132D, Telerik.Reporting.Drawing.UnitType.Cm);
            detail.Name = "detail";
            detail.Style.Visible = false;
            // 
            // pageFooterSection1
            // 
            pageFooterSection1.Height = new Telerik.Reporting.Drawing.Unit(1.306D, Telerik.Reporting.Drawing.UnitType.Cm);
            pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            shape1,
            textBox4,
            panel3,
            textBox6,
            textBox11});
            pageFooterSection1.Name = "pageFooterSection1";
            pageFooterSection1.Style.Visible = true;
            // 
            // shape1
            // 
            shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5D), Telerik.Reporting.Drawing.Unit.Cm(0.106D));
            shape1.Name = "shape1";
            shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.012D), Telerik.Reporting.Drawing.Unit.Cm(0.271D));
            shape1.Style.Visible = true;
            // 
            // textBox4
            // 
            textBox4.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            textBox4.CanGrow = false;
            textBox4.CanShrink = false;
            textBox4.Format = "{0:g}";
            textBox4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5D), Telerik.Reporting.Drawing.Unit.Cm(0.459D));
            textBox4.Multiline = false;
            textBox4.Name = "textBox4";
            textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.232D), Telerik.Reporting.Drawing.Unit.Cm(0.494D));
            textBox4.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(147)))), ((int)(((byte)(147)))));
            textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            textBox4.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox4.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox4.Value = "= Time.footerDate()";
            // 
            // panel3
            // 
            panel3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            textBox1,
            textBox5});
            panel3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(double.NaN), Telerik.Reporting.Drawing.Unit.Cm(double.NaN));
            panel3.Name = "panel3";
            panel3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23.732D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            panel3.Style.BackgroundColor = System.Drawing.Color.White;
            // 
            // textBox1
            // 
            textBox1.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            textBox1.CanGrow = false;
            textBox1.CanShrink = false;
            textBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8.2D), Telerik.Reporting.Drawing.Unit.Cm(0.206D));
            textBox1.Multiline = false;
            textBox1.Name = "textBox1";
            textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.032D), Telerik.Reporting.Drawing.Unit.Cm(0.494D));
            textBox1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(157)))));
            textBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            textBox1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox1.Value = "BrowseReporter, Copyright © BelreRix, www.belrerix.com";
            // 
            // textBox5
            // 
            textBox5.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left)));
            textBox5.CanGrow = false;
            textBox5.CanShrink = false;
            textBox5.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(18.6D), Telerik.Reporting.Drawing.Unit.Cm(0.206D));
            textBox5.Multiline = false;
            textBox5.Name = "textBox5";
            textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.444D), Telerik.Reporting.Drawing.Unit.Cm(0.494D));
            textBox5.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(147)))), ((int)(((byte)(147)))));
            textBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            textBox5.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            textBox5.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox5.Value = "= PageNumber=PageCount?PageNumber: PageNumber+ \" of \"+ PageCount";
            // 
            // textBox6
            // 
            textBox6.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(11.5D), Telerik.Reporting.Drawing.Unit.Cm(0.459D));
            textBox6.Name = "textBox6";
            textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(6.1D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            textBox6.Style.Color = System.Drawing.Color.Gray;
            textBox6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            textBox6.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox6.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox6.Value = "Copyright © BelreRix BrowseReporter";
            // 
            // textBox11
            // 
            textBox11.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(23.7D), Telerik.Reporting.Drawing.Unit.Cm(0.459D));
            textBox11.Name = "textBox11";
            textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.812D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            textBox11.Style.Color = System.Drawing.Color.Gray;
            textBox11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            textBox11.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox11.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox11.Value = "= PageNumber";
            // 
            // pageHeaderSection1
            // 
            pageHeaderSection1.Height = new Telerik.Reporting.Drawing.Unit(1.6D, Telerik.Reporting.Drawing.UnitType.Cm);
            pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            txtHeader,
            pictureBox1});
            pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // txtHeader
            // 
            txtHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            txtHeader.Name = "txtHeader";
            txtHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.7D), Telerik.Reporting.Drawing.Unit.Cm(0.6D));
            txtHeader.Style.BackgroundColor = System.Drawing.Color.White;
            txtHeader.Style.Color = System.Drawing.Color.Black;
            txtHeader.Style.Font.Bold = true;
            txtHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(17D);
            txtHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            txtHeader.Value = "// Report Name";
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(22D), Telerik.Reporting.Drawing.Unit.Cm(0.3D));
            pictureBox1.MimeType = "";
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.512D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            pictureBox1.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            pictureBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            pictureBox1.Value = "= assignLogo.assignLogo()";
            // 
            // LandScape
            // 
            group1.DocumentMapText = "= Fields.COMPUTERGROUPNAME";
            group1.GroupFooter = groupFooterSection;
            group1.GroupHeader = groupHeaderSection;
            group1.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.COMPUTERGROUPNAME"));
            group1.Name = "grpParent";
            group2.DocumentMapText = "= Fields.COMPUTERNAME";
            group2.GroupFooter = groupFooterSection1;
            group2.GroupHeader = groupHeaderSection1;
            group2.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.COMPUTERNAME"));
            group2.Name = "grpComputer";
            group3.GroupFooter = groupFooterSection2;
            group3.GroupHeader = groupHeaderSection2;
            group3.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.COMPUTER_ALIAS"));
            group3.Name = "grpComputerAlias";
            group4.DocumentMapText = "= Fields.USERNAME";
            group4.GroupFooter = groupFooterSection3;
            group4.GroupHeader = groupHeaderSection3;
            group4.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.USERNAME"));
            group4.Name = "grpUserName";
            group5.DocumentMapText = "= Fields.USERNAME";
            group5.GroupFooter = groupFooterSection4;
            group5.GroupHeader = groupHeaderSection4;
            group5.Name = "groupDetails";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group1,
            group2,
            group3,
            group4,
            group5});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            groupHeaderSection,
            groupFooterSection,
            groupHeaderSection1,
            groupFooterSection1,
            groupHeaderSection2,
            groupFooterSection2,
            groupHeaderSection3,
            groupFooterSection3,
            groupHeaderSection4,
            groupFooterSection4,
            pageHeaderSection1,
            detail,
            pageFooterSection1});
            this.Name = "SitesVisited";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = new Telerik.Reporting.Drawing.Unit(2D, Telerik.Reporting.Drawing.UnitType.Point);
            styleRule1.Style.Padding.Right = new Telerik.Reporting.Drawing.Unit(2D, Telerik.Reporting.Drawing.UnitType.Point);
            styleRule2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector(typeof(Telerik.Reporting.Table), "BlueOpal.TableNormal")});
            styleRule2.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            styleRule2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            styleRule2.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            styleRule2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(63)))), ((int)(((byte)(89)))));
            styleRule2.Style.Font.Name = "Segoe UI";
            styleRule2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            descendantSelector1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.Table)),
            new Telerik.Reporting.Drawing.StyleSelector(typeof(Telerik.Reporting.ReportItem), "BlueOpal.TableBody")});
            styleRule3.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            descendantSelector1});
            styleRule3.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            styleRule3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            styleRule3.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            styleRule3.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(63)))), ((int)(((byte)(89)))));
            styleRule3.Style.Font.Name = "Segoe UI";
            styleRule3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            descendantSelector2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.Table)),
            new Telerik.Reporting.Drawing.StyleSelector(typeof(Telerik.Reporting.ReportItem), "BlueOpal.TableHeader")});
            styleRule7.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            descendantSelector2});
            styleRule7.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
            styleRule7.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            styleRule7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            styleRule7.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            styleRule7.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(63)))), ((int)(((byte)(89)))));
            styleRule7.Style.Font.Name = "Segoe UI";
            styleRule7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            styleRule7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule8.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector(typeof(Telerik.Reporting.Table), "Normal.TableNormal")});
            styleRule8.Style.BorderColor.Default = System.Drawing.Color.Black;
            styleRule8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            styleRule8.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            styleRule8.Style.Color = System.Drawing.Color.Black;
            styleRule8.Style.Font.Name = "Tahoma";
            styleRule8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            descendantSelector3.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.Table)),
            new Telerik.Reporting.Drawing.StyleSelector(typeof(Telerik.Reporting.ReportItem), "Normal.TableBody")});
            styleRule5.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            descendantSelector3});
            styleRule5.Style.BorderColor.Default = System.Drawing.Color.Black;
            styleRule5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            styleRule5.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            styleRule5.Style.Font.Name = "Tahoma";
            styleRule5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule5.Style.LineColor = System.Drawing.Color.Silver;
            styleRule5.Style.LineWidth = new Telerik.Reporting.Drawing.Unit(5D, Telerik.Reporting.Drawing.UnitType.Point);
            styleRule5.Style.Padding.Left = new Telerik.Reporting.Drawing.Unit(102D, Telerik.Reporting.Drawing.UnitType.Pixel);
            descendantSelector4.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.Table)),
            new Telerik.Reporting.Drawing.StyleSelector(typeof(Telerik.Reporting.ReportItem), "Normal.TableHeader")});
            styleRule6.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            descendantSelector4});
            styleRule6.Style.BorderColor.Default = System.Drawing.Color.Black;
            styleRule6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            styleRule6.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            styleRule6.Style.Font.Name = "Tahoma";
            styleRule6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            styleRule6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1,
            styleRule2,
            styleRule3,
            styleRule7,
            styleRule8,
            styleRule5,
            styleRule6});
            this.Width = new Telerik.Reporting.Drawing.Unit(27.94D, Telerik.Reporting.Drawing.UnitType.Cm);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}

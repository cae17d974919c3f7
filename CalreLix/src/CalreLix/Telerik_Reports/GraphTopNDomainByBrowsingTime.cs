/*
 * Lays out a Telerik report that groups rows by computer group and then by computer, and starts
 * each computer on a new page under a header panel that names it. Under each computer, a bar graph
 * and a table show active and total time per domain. Both bind their DataSource to
 * ReportItem.DataObject, so they read only the current computer's rows from objGrpahTopNDomain.
 * The internal fields let code in the same assembly set the header, date and days text after
 * construction.
 */
using System;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace CalreLix.Telerik_Reports
{
    public class GraphTopNDomainByBrowsingTime : Telerik.Reporting.Report
    {
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        internal Telerik.Reporting.PictureBox pictureBox1;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection;
        private Telerik.Reporting.GroupFooterSection groupFooterSection;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection1;
        private Telerik.Reporting.GroupFooterSection groupFooterSection1;
        private Telerik.Reporting.GroupHeaderSection groupHeaderSection2;
        private Telerik.Reporting.GroupFooterSection groupFooterSection2;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox9;
        /// <summary>
        /// Both start with an empty Value and nothing in this class fills them, so they print blank
        /// unless other code sets them.
        /// </summary>
        internal Telerik.Reporting.TextBox txtDate;
        internal Telerik.Reporting.TextBox txtDays;
        private Telerik.Reporting.Panel panel2;
        internal Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.GraphAxis graphAxis1;
        private Telerik.Reporting.GraphAxis graphAxis2;
        private Telerik.Reporting.Shape shape1;
        internal Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox15;
        internal Telerik.Reporting.TextBox txtHeader;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox19;
        private Telerik.Reporting.TextBox textBox22;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.GraphAxis graphAxis6;
        private Telerik.Reporting.GraphAxis graphAxis3;
        private Telerik.Reporting.GraphAxis graphAxis4;
        private Telerik.Reporting.GraphAxis graphAxis5;
        internal Telerik.Reporting.ObjectDataSource objGrpahTopNDomain;
        private Telerik.Reporting.GraphAxis graphAxis8;
        private Telerik.Reporting.GraphAxis graphAxis9;
        private Telerik.Reporting.GraphAxis graphAxis7;
        private Telerik.Reporting.GraphAxis graphAxis12;
        private Telerik.Reporting.GraphAxis graphAxis10;
        private Telerik.Reporting.GraphAxis graphAxis11;
        private Telerik.Reporting.Graph graph1;
        private Telerik.Reporting.CartesianCoordinateSystem cartesianCoordinateSystem1;
        private Telerik.Reporting.GraphAxis graphAxis15;
        private Telerik.Reporting.GraphAxis graphAxis13;
        private Telerik.Reporting.BarSeries barSeries1;
        private Telerik.Reporting.GraphAxis graphAxis14;
        private Telerik.Reporting.GraphAxis graphAxis16;
        private Telerik.Reporting.PictureBox pictureBox2;

        public GraphTopNDomainByBrowsingTime()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole layout between BeginInit and EndInit. The table hides rows whose
        /// DOMAINURL is null or empty and shades even-numbered rows. Clicking a header cell
        /// re-sorts the table by domain, active time or total time. Graph bars plot
        /// ACTIVEPERIODTOP10 divided by 60.0, so 150 seconds lands at 2.5 on the minutes axis, and
        /// values of 0 or less are filtered out.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.SortingAction sortingAction1 = new Telerik.Reporting.SortingAction();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.NavigateToUrlAction navigateToUrlAction1 = new Telerik.Reporting.NavigateToUrlAction();
            Telerik.Reporting.Drawing.FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.SortingAction sortingAction2 = new Telerik.Reporting.SortingAction();
            Telerik.Reporting.SortingAction sortingAction3 = new Telerik.Reporting.SortingAction();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphTopNDomainByBrowsingTime));
            Telerik.Reporting.GraphGroup graphGroup1 = new Telerik.Reporting.GraphGroup();
            Telerik.Reporting.NumericalScale numericalScale1 = new Telerik.Reporting.NumericalScale();
            Telerik.Reporting.CategoryScale categoryScale1 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.CategoryScaleCrossAxisPosition categoryScaleCrossAxisPosition1 = new Telerik.Reporting.CategoryScaleCrossAxisPosition();
            Telerik.Reporting.Drawing.ColorPalette colorPalette1 = new Telerik.Reporting.Drawing.ColorPalette();
            Telerik.Reporting.GraphGroup graphGroup2 = new Telerik.Reporting.GraphGroup();
            Telerik.Reporting.CustomAction customAction1 = new Telerik.Reporting.CustomAction();
            Telerik.Reporting.CategoryScale categoryScale2 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.NumericalScale numericalScale2 = new Telerik.Reporting.NumericalScale();
            Telerik.Reporting.CategoryScale categoryScale3 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.CategoryScale categoryScale4 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.CategoryScale categoryScale5 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.CategoryScale categoryScale6 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.CategoryScale categoryScale7 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.NumericalScale numericalScale3 = new Telerik.Reporting.NumericalScale();
            Telerik.Reporting.NumericalScale numericalScale4 = new Telerik.Reporting.NumericalScale();
            Telerik.Reporting.CategoryScale categoryScale8 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.NumericalScale numericalScale5 = new Telerik.Reporting.NumericalScale();
            Telerik.Reporting.NumericalScale numericalScale6 = new Telerik.Reporting.NumericalScale();
            Telerik.Reporting.CategoryScale categoryScale9 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.CategoryScale categoryScale10 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.Group group1 = new Telerik.Reporting.Group();
            Telerik.Reporting.Group group2 = new Telerik.Reporting.Group();
            Telerik.Reporting.Group group3 = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            panel2 = new Telerik.Reporting.Panel();
            textBox3 = new Telerik.Reporting.TextBox();
            table1 = new Telerik.Reporting.Table();
            textBox2 = new Telerik.Reporting.TextBox();
            textBox6 = new Telerik.Reporting.TextBox();
            textBox4 = new Telerik.Reporting.TextBox();
            textBox11 = new Telerik.Reporting.TextBox();
            textBox18 = new Telerik.Reporting.TextBox();
            textBox19 = new Telerik.Reporting.TextBox();
            textBox22 = new Telerik.Reporting.TextBox();
            textBox21 = new Telerik.Reporting.TextBox();
            textBox5 = new Telerik.Reporting.TextBox();
            textBox13 = new Telerik.Reporting.TextBox();
            objGrpahTopNDomain = new Telerik.Reporting.ObjectDataSource();
            groupFooterSection = new Telerik.Reporting.GroupFooterSection();
            groupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            groupFooterSection1 = new Telerik.Reporting.GroupFooterSection();
            groupHeaderSection1 = new Telerik.Reporting.GroupHeaderSection();
            panel1 = new Telerik.Reporting.Panel();
            textBox14 = new Telerik.Reporting.TextBox();
            textBox9 = new Telerik.Reporting.TextBox();
            txtDate = new Telerik.Reporting.TextBox();
            txtDays = new Telerik.Reporting.TextBox();
            pictureBox2 = new Telerik.Reporting.PictureBox();
            groupFooterSection2 = new Telerik.Reporting.GroupFooterSection();
            groupHeaderSection2 = new Telerik.Reporting.GroupHeaderSection();
            graph1 = new Telerik.Reporting.Graph();
            cartesianCoordinateSystem1 = new Telerik.Reporting.CartesianCoordinateSystem();
            graphAxis13 = new Telerik.Reporting.GraphAxis();
            graphAxis16 = new Telerik.Reporting.GraphAxis();
            barSeries1 = new Telerik.Reporting.BarSeries();
            graphAxis9 = new Telerik.Reporting.GraphAxis();
            graphAxis1 = new Telerik.Reporting.GraphAxis();
            graphAxis6 = new Telerik.Reporting.GraphAxis();
            pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            txtHeader = new Telerik.Reporting.TextBox();
            pictureBox1 = new Telerik.Reporting.PictureBox();
            detail = new Telerik.Reporting.DetailSection();
            pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            shape1 = new Telerik.Reporting.Shape();
            textBox17 = new Telerik.Reporting.TextBox();
            textBox16 = new Telerik.Reporting.TextBox();
            textBox15 = new Telerik.Reporting.TextBox();
            graphAxis2 = new Telerik.Reporting.GraphAxis();
            graphAxis3 = new Telerik.Reporting.GraphAxis();
            graphAxis4 = new Telerik.Reporting.GraphAxis();
            graphAxis5 = new Telerik.Reporting.GraphAxis();
            graphAxis7 = new Telerik.Reporting.GraphAxis();
            graphAxis8 = new Telerik.Reporting.GraphAxis();
            graphAxis10 = new Telerik.Reporting.GraphAxis();
            graphAxis11 = new Telerik.Reporting.GraphAxis();
            graphAxis12 = new Telerik.Reporting.GraphAxis();
            graphAxis14 = new Telerik.Reporting.GraphAxis();
            graphAxis15 = new Telerik.Reporting.GraphAxis();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // panel2
            // 
            panel2.Name = "panel2";
            panel2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.015), Telerik.Reporting.Drawing.Unit.Cm(0.808));
            panel2.Style.BackgroundColor = System.Drawing.Color.FromArgb(232, 232, 232);
            panel2.Style.BorderColor.Default = System.Drawing.Color.FromArgb(223, 223, 223);
            panel2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            panel2.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            panel2.Style.Font.Bold = true;
            panel2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            panel2.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            panel2.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            panel2.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            panel2.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            panel2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            panel2.StyleName = "";
            // 
            // textBox3
            // 
            sortingAction1.SortingExpression = "= Fields.DOMAINURL";
            sortingAction1.Targets.AddRange(new Telerik.Reporting.IActionTarget[] { table1 });
            textBox3.Action = sortingAction1;
            textBox3.Name = "textBox3";
            textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.7), Telerik.Reporting.Drawing.Unit.Cm(0.808));
            textBox3.Style.BackgroundColor = System.Drawing.Color.FromArgb(232, 232, 232);
            textBox3.Style.BorderColor.Default = System.Drawing.Color.FromArgb(223, 223, 223);
            textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox3.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox3.Style.Font.Bold = true;
            textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox3.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox3.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox3.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox3.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox3.Value = "Domain";
            // 
            // table1
            // 
            table1.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= ReportItem.DataObject"));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.015)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(9.7)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.023)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.896)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.689)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.69)));
            table1.Body.SetCellContent(0, 1, textBox2);
            table1.Body.SetCellContent(0, 2, textBox6);
            table1.Body.SetCellContent(0, 3, textBox4);
            table1.Body.SetCellContent(0, 0, textBox11);
            table1.Body.SetCellContent(1, 0, textBox18);
            table1.Body.SetCellContent(1, 1, textBox19);
            table1.Body.SetCellContent(1, 3, textBox22);
            table1.Body.SetCellContent(1, 2, textBox21);
            tableGroup1.Name = "group3";
            tableGroup1.ReportItem = panel2;
            tableGroup2.Name = "tableGroup";
            tableGroup2.ReportItem = textBox3;
            tableGroup3.Name = "tableGroup2";
            tableGroup3.ReportItem = textBox5;
            tableGroup4.Name = "group";
            tableGroup4.ReportItem = textBox13;
            table1.ColumnGroups.Add(tableGroup1);
            table1.ColumnGroups.Add(tableGroup2);
            table1.ColumnGroups.Add(tableGroup3);
            table1.ColumnGroups.Add(tableGroup4);
            table1.ColumnHeadersPrintOnEveryPage = true;
            table1.DataSource = objGrpahTopNDomain;
            table1.Filters.Add(new Telerik.Reporting.Filter("= Len(IsNull(Fields.DOMAINURL, \"\")) > 0", Telerik.Reporting.FilterOperator.Equal, "= True"));
            table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            textBox11,
            textBox2,
            textBox6,
            textBox4,
            textBox18,
            textBox19,
            textBox21,
            textBox22,
            panel2,
            textBox5,
            textBox13,
            textBox3});
            table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5), Telerik.Reporting.Drawing.Unit.Cm(7.9));
            table1.Name = "table1";
            tableGroup6.Name = "group1";
            tableGroup5.ChildGroups.Add(tableGroup6);
            tableGroup5.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup5.Name = "detailTableGroup";
            tableGroup8.Name = "group6";
            tableGroup7.ChildGroups.Add(tableGroup8);
            tableGroup7.Name = "group5";
            table1.RowGroups.Add(tableGroup5);
            table1.RowGroups.Add(tableGroup7);
            table1.RowHeadersPrintOnEveryPage = true;
            table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.634), Telerik.Reporting.Drawing.Unit.Cm(2.187));
            table1.StyleName = "";
            // 
            // textBox2
            // 
            navigateToUrlAction1.Url = "= Validate.validateURL(Fields.DOMAINURL)";
            textBox2.Action = navigateToUrlAction1;
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("= RowNumber(\"table1\")%2", Telerik.Reporting.FilterOperator.Equal, "=0"));
            formattingRule1.Style.BackgroundColor = System.Drawing.Color.FromArgb(238, 238, 238);
            textBox2.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] { formattingRule1 });
            textBox2.Name = "textBox2";
            textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.7), Telerik.Reporting.Drawing.Unit.Cm(0.689));
            textBox2.Style.BorderColor.Default = System.Drawing.Color.FromArgb(223, 223, 223);
            textBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox2.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox2.Style.Color = System.Drawing.Color.FromArgb(8, 152, 225);
            textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox2.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox2.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox2.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox2.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox2.ToolTip.Text = "=Fields.DOMAINURL";
            textBox2.Value = "= Fields.DOMAINURL";
            // 
            // textBox6
            // 
            textBox6.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] { formattingRule1 });
            textBox6.Name = "textBox6";
            textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.023), Telerik.Reporting.Drawing.Unit.Cm(0.689));
            textBox6.Style.BorderColor.Default = System.Drawing.Color.FromArgb(223, 223, 223);
            textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox6.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox6.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox6.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox6.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox6.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox6.Value = "= Fields.ACTIVEPERIOD >= 0 ? Time.timeformatHMS(CInt(Fields.ACTIVEPERIOD)) : \"\"";
            // 
            // textBox4
            // 
            textBox4.Action = null;
            textBox4.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] { formattingRule1 });
            textBox4.Name = "textBox4";
            textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.896), Telerik.Reporting.Drawing.Unit.Cm(0.689));
            textBox4.Style.BorderColor.Default = System.Drawing.Color.FromArgb(223, 223, 223);
            textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox4.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox4.Style.Color = System.Drawing.Color.Black;
            textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox4.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox4.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox4.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox4.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox4.StyleName = "";
            textBox4.Value = "= Fields.SESSIONPERIOD >= 0 ? Time.timeformatHMS(CInt(Fields.SESSIONPERIOD)) : \"\"";
            // 
            // textBox11
            // 
            textBox11.CanShrink = true;
            textBox11.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] { formattingRule1 });
            textBox11.Name = "textBox11";
            textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.015), Telerik.Reporting.Drawing.Unit.Cm(0.689));
            textBox11.Style.BorderColor.Default = System.Drawing.Color.FromArgb(223, 223, 223);
            textBox11.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox11.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox11.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox11.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox11.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox11.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox11.StyleName = "";
            textBox11.Value = "= RowNumber(\"table1\")";
            // 
            // textBox18
            // 
            textBox18.Name = "textBox18";
            textBox18.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.015), Telerik.Reporting.Drawing.Unit.Cm(0.69));
            textBox18.Style.BorderColor.Default = System.Drawing.Color.Silver;
            textBox18.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox18.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox18.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox18.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox18.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox18.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox18.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox18.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox18.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox18.StyleName = "";
            // 
            // textBox19
            // 
            textBox19.Name = "textBox19";
            textBox19.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(9.7), Telerik.Reporting.Drawing.Unit.Cm(0.69));
            textBox19.Style.BorderColor.Default = System.Drawing.Color.Silver;
            textBox19.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox19.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox19.Style.Font.Bold = true;
            textBox19.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(14D);
            textBox19.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox19.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox19.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox19.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox19.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox19.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox19.StyleName = "";
            textBox19.Value = "Total:";
            // 
            // textBox22
            // 
            textBox22.Name = "textBox22";
            textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.896), Telerik.Reporting.Drawing.Unit.Cm(0.69));
            textBox22.Style.BorderColor.Default = System.Drawing.Color.Silver;
            textBox22.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox22.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox22.Style.Color = System.Drawing.Color.Black;
            textBox22.Style.Font.Bold = true;
            textBox22.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(14D);
            textBox22.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox22.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox22.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox22.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox22.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox22.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox22.StyleName = "";
            textBox22.Value = "= Fields.SESSIONPERIOD >=0  ? Time.timeformatHMS(CInt(Sum(Fields.SESSIONPERIOD))):\"\"";
            // 
            // textBox21
            // 
            textBox21.Name = "textBox21";
            textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.023), Telerik.Reporting.Drawing.Unit.Cm(0.69));
            textBox21.Style.BorderColor.Default = System.Drawing.Color.Silver;
            textBox21.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox21.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox21.Style.Font.Bold = true;
            textBox21.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(14D);
            textBox21.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox21.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox21.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox21.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox21.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox21.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox21.StyleName = "";
            textBox21.Value = "= Fields.ACTIVEPERIOD >=0  ? Time.timeformatHMS(CInt(Sum(Fields.ACTIVEPERIOD))):\"\"";
            // 
            // textBox5
            // 
            sortingAction2.SortingExpression = "= Fields.ACTIVEPERIOD";
            sortingAction2.Targets.AddRange(new Telerik.Reporting.IActionTarget[] { table1 });
            textBox5.Action = sortingAction2;
            textBox5.Name = "textBox5";
            textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.023), Telerik.Reporting.Drawing.Unit.Cm(0.808));
            textBox5.Style.BackgroundColor = System.Drawing.Color.FromArgb(232, 232, 232);
            textBox5.Style.BorderColor.Default = System.Drawing.Color.FromArgb(223, 223, 223);
            textBox5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox5.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox5.Style.Font.Bold = true;
            textBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox5.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox5.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox5.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox5.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox5.Value = "Active Time";
            // 
            // textBox13
            // 
            sortingAction3.SortingExpression = "= Fields.SESSIONPERIOD";
            sortingAction3.Targets.AddRange(new Telerik.Reporting.IActionTarget[] { table1 });
            textBox13.Action = sortingAction3;
            textBox13.Name = "textBox13";
            textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.896), Telerik.Reporting.Drawing.Unit.Cm(0.808));
            textBox13.Style.BackgroundColor = System.Drawing.Color.FromArgb(232, 232, 232);
            textBox13.Style.BorderColor.Default = System.Drawing.Color.FromArgb(223, 223, 223);
            textBox13.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox13.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            textBox13.Style.Font.Bold = true;
            textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(12D);
            textBox13.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox13.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox13.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox13.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            textBox13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox13.StyleName = "";
            textBox13.Value = "Total Time";
            // 
            // objGrpahTopNDomain
            // 
            objGrpahTopNDomain.DataMember = "dtTopNDomainBTPC";
            objGrpahTopNDomain.DataSource = typeof(dsTelerikReports);
            objGrpahTopNDomain.Name = "objGrpahTopNDomain";
            // 
            // groupFooterSection
            // 
            groupFooterSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0.132);
            groupFooterSection.Name = "groupFooterSection";
            groupFooterSection.Style.Visible = false;
            // 
            // groupHeaderSection
            // 
            groupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Cm(0.132);
            groupHeaderSection.Name = "groupHeaderSection";
            groupHeaderSection.PageBreak = Telerik.Reporting.PageBreak.Before;
            groupHeaderSection.PrintOnEveryPage = false;
            groupHeaderSection.Style.Visible = false;
            // 
            // groupFooterSection1
            // 
            groupFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(0.132);
            groupFooterSection1.Name = "groupFooterSection1";
            groupFooterSection1.Style.Visible = false;
            // 
            // groupHeaderSection1
            // 
            groupHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(1.968);
            groupHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { panel1 });
            groupHeaderSection1.Name = "groupHeaderSection1";
            groupHeaderSection1.PageBreak = Telerik.Reporting.PageBreak.Before;
            groupHeaderSection1.PrintOnEveryPage = true;
            // 
            // panel1
            // 
            panel1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            textBox14,
            textBox9,
            txtDate,
            txtDays,
            pictureBox2});
            panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5), Telerik.Reporting.Drawing.Unit.Cm(0.168));
            panel1.Name = "panel1";
            panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.622), Telerik.Reporting.Drawing.Unit.Cm(1.7));
            panel1.Style.BackgroundColor = System.Drawing.Color.FromArgb(247, 247, 247);
            // 
            // textBox14
            // 
            textBox14.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.9), Telerik.Reporting.Drawing.Unit.Cm(0.9));
            textBox14.Name = "textBox14";
            textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.602), Telerik.Reporting.Drawing.Unit.Cm(0.6));
            textBox14.Style.Color = System.Drawing.Color.Black;
            textBox14.Style.Font.Bold = true;
            textBox14.TextWrap = false;
            textBox14.ToolTip.Text = "= StringCompare(Fields.COMPUTERNAME, Fields.COMPUTER_ALIAS) = 0 ?   \"Group: \" + Fields.COMPUTERGROUPNAME :  \"Computer: \" + Fields.COMPUTERNAME + \"   \" + \"Group: \" + Fields.COMPUTERGROUPNAME ";
            textBox14.Value = "= StringCompare(Fields.COMPUTERNAME, Fields.COMPUTER_ALIAS) = 0 ?   \"Group: \" + Fields.COMPUTERGROUPNAME :  \"Computer: \" + Fields.COMPUTERNAME + \"   \" + \"Group: \" + Fields.COMPUTERGROUPNAME ";
            // 
            // textBox9
            // 
            textBox9.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.9), Telerik.Reporting.Drawing.Unit.Cm(0.2));
            textBox9.Name = "textBox9";
            textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(8.815), Telerik.Reporting.Drawing.Unit.Cm(0.6));
            textBox9.Style.Color = System.Drawing.Color.Black;
            textBox9.Style.Font.Bold = true;
            textBox9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(24D);
            textBox9.TextWrap = false;
            textBox9.ToolTip.Text = "= StringCompare(Fields.COMPUTERNAME, Fields.COMPUTER_ALIAS) = 0 ? Fields.COMPUTERNAME : Fields.COMPUTERNAME +\" (\"+ Fields.COMPUTER_ALIAS+\")\"";
            textBox9.Value = "= StringCompare(Fields.COMPUTERNAME, Fields.COMPUTER_ALIAS) = 0 ? Fields.COMPUTERNAME :  Fields.COMPUTER_ALIAS";
            // 
            // txtDate
            // 
            txtDate.Anchoring = Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left;
            txtDate.CanGrow = false;
            txtDate.CanShrink = false;
            txtDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(10.715), Telerik.Reporting.Drawing.Unit.Cm(0.4));
            txtDate.Multiline = false;
            txtDate.Name = "txtDate";
            txtDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.907), Telerik.Reporting.Drawing.Unit.Cm(0.4));
            txtDate.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            txtDate.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            txtDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            txtDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            txtDate.Value = "";
            // 
            // txtDays
            // 
            txtDays.Anchoring = Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Right;
            txtDays.CanShrink = false;
            txtDays.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(14.738), Telerik.Reporting.Drawing.Unit.Cm(0.9));
            txtDays.Name = "txtDays";
            txtDays.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.884), Telerik.Reporting.Drawing.Unit.Cm(0.4));
            txtDays.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            txtDays.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            txtDays.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            txtDays.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            txtDays.Value = "";
            // 
            // pictureBox2
            // 
            pictureBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.3), Telerik.Reporting.Drawing.Unit.Cm(0.2));
            pictureBox2.MimeType = "image/png";
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.3), Telerik.Reporting.Drawing.Unit.Cm(1.3));
            pictureBox2.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            pictureBox2.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0D);
            pictureBox2.Value = resources.GetObject("pictureBox2.Value");
            // 
            // groupFooterSection2
            // 
            groupFooterSection2.Height = Telerik.Reporting.Drawing.Unit.Cm(0.132);
            groupFooterSection2.Name = "groupFooterSection2";
            groupFooterSection2.Style.Visible = false;
            // 
            // groupHeaderSection2
            // 
            groupHeaderSection2.Height = Telerik.Reporting.Drawing.Unit.Cm(10.4);
            groupHeaderSection2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            graph1,
            table1});
            groupHeaderSection2.Name = "groupHeaderSection2";
            groupHeaderSection2.PageBreak = Telerik.Reporting.PageBreak.None;
            groupHeaderSection2.PrintOnEveryPage = false;
            // 
            // graph1
            // 
            graph1.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= ReportItem.DataObject"));
            graphGroup1.Filters.Add(new Telerik.Reporting.Filter("= CInt(Fields.ACTIVEPERIODTOP10)", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            graphGroup1.Groupings.Add(new Telerik.Reporting.Grouping("= CInt(Fields.ACTIVEPERIODTOP10)"));
            graphGroup1.Label = "= Fields.DOMAINURLTOP10";
            graphGroup1.Name = "grpActiveTime";
            graphGroup1.Sortings.Add(new Telerik.Reporting.Sorting("= CInt(Fields.ACTIVEPERIODTOP10)", Telerik.Reporting.SortDirection.Asc));
            graph1.CategoryGroups.Add(graphGroup1);
            graph1.CoordinateSystems.Add(cartesianCoordinateSystem1);
            graph1.DataSource = objGrpahTopNDomain;
            graph1.Legend.Style.BackgroundColor = System.Drawing.Color.White;
            graph1.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            graph1.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Cm(0D);
            graph1.Legend.Style.Visible = false;
            graph1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5), Telerik.Reporting.Drawing.Unit.Cm(0D));
            graph1.Name = "graph1";
            graph1.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            graph1.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Cm(0D);
            graph1.Series.Add(barSeries1);
            graph1.SeriesGroups.Add(graphGroup2);
            graph1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.622), Telerik.Reporting.Drawing.Unit.Cm(7.8));
            graph1.Style.BorderColor.Default = System.Drawing.Color.Silver;
            graph1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            graph1.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graph1.Style.Font.Bold = false;
            // 
            // cartesianCoordinateSystem1
            // 
            cartesianCoordinateSystem1.Name = "cartesianCoordinateSystem1";
            cartesianCoordinateSystem1.XAxis = graphAxis13;
            cartesianCoordinateSystem1.YAxis = graphAxis16;
            // 
            // graphAxis13
            // 
            graphAxis13.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis13.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis13.MajorGridLineStyle.Visible = true;
            graphAxis13.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            graphAxis13.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis13.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis13.MinorGridLineStyle.Visible = false;
            graphAxis13.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            graphAxis13.Name = "GraphAxis1";
            graphAxis13.Scale = numericalScale1;
            graphAxis13.Title = "Active Time in Minutes";
            graphAxis13.TitleStyle.Color = System.Drawing.Color.Gray;
            graphAxis13.TitleStyle.Font.Bold = true;
            // 
            // graphAxis16
            // 
            graphAxis16.LabelPlacement = Telerik.Reporting.GraphAxisLabelPlacement.OutsidePlotArea;
            graphAxis16.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis16.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis16.MajorGridLineStyle.Visible = false;
            graphAxis16.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            graphAxis16.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis16.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis16.MinorGridLineStyle.Visible = false;
            graphAxis16.Name = "GraphAxis2";
            categoryScaleCrossAxisPosition1.Position = Telerik.Reporting.GraphScaleCrossAxisPosition.Auto;
            categoryScale1.CrossAxisPositions.Add(categoryScaleCrossAxisPosition1);
            categoryScale1.SpacingSlotCount = 0.4D;
            graphAxis16.Scale = categoryScale1;
            graphAxis16.Style.Font.Bold = false;
            graphAxis16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Bottom;
            graphAxis16.Style.Visible = true;
            graphAxis16.Title = "";
            graphAxis16.TitlePlacement = Telerik.Reporting.GraphAxisTitlePlacement.Auto;
            graphAxis16.TitleStyle.Font.Bold = false;
            // 
            // barSeries1
            // 
            barSeries1.ArrangeMode = Telerik.Reporting.GraphSeriesArrangeMode.Clustered;
            barSeries1.CategoryGroup = graphGroup1;
            colorPalette1.Colors.Add(System.Drawing.Color.FromArgb(76, 175, 80));
            barSeries1.ColorPalette = colorPalette1;
            barSeries1.CoordinateSystem = cartesianCoordinateSystem1;
            barSeries1.DataPointLabelAlignment = Telerik.Reporting.BarDataPointLabelAlignment.OutsideColumn;
            barSeries1.DataPointLabelConnectorStyle.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Point(2D);
            barSeries1.DataPointLabelConnectorStyle.Padding.Top = Telerik.Reporting.Drawing.Unit.Point(2D);
            barSeries1.DataPointLabelOffset = Telerik.Reporting.Drawing.Unit.Cm(0D);
            barSeries1.DataPointLabelStyle.LineColor = System.Drawing.Color.Transparent;
            barSeries1.DataPointLabelStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            barSeries1.DataPointLabelStyle.Padding.Right = Telerik.Reporting.Drawing.Unit.Cm(0D);
            barSeries1.DataPointLabelStyle.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Bottom;
            barSeries1.DataPointLabelStyle.Visible = true;
            barSeries1.DataPointStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            barSeries1.DataPointStyle.Padding.Left = Telerik.Reporting.Drawing.Unit.Cm(0D);
            barSeries1.DataPointStyle.Padding.Right = Telerik.Reporting.Drawing.Unit.Cm(0D);
            barSeries1.DataPointStyle.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            barSeries1.DataPointStyle.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Bottom;
            barSeries1.DataPointStyle.Visible = true;
            customAction1.Parameters.Add(new Telerik.Reporting.Parameter("Domain Name", "= Fields.DOMAINURLTOP10"));
            customAction1.Parameters.Add(new Telerik.Reporting.Parameter("Active Time", "= Time.SecondsToTime(CInt(Fields.ACTIVEPERIODTOP10))"));
            graphGroup2.Action = customAction1;
            graphGroup2.Filters.Add(new Telerik.Reporting.Filter("= CInt(Fields.ACTIVEPERIODTOP10)", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            graphGroup2.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.DOMAINURLTOP10"));
            graphGroup2.Label = "= Fields.DOMAINURLTOP10";
            graphGroup2.Name = "grpDomain";
            graphGroup2.Sortings.Add(new Telerik.Reporting.Sorting("= CInt(Fields.ACTIVEPERIODTOP10)", Telerik.Reporting.SortDirection.Desc));
            barSeries1.SeriesGroup = graphGroup2;
            barSeries1.ToolTip.Text = "= \"Active Time: (\" + Time.timeformatHMS(Fields.ACTIVEPERIODTOP10) + \")\"";
            barSeries1.X = "= Fields.ACTIVEPERIODTOP10/60.0";
            // 
            // graphAxis9
            // 
            graphAxis9.LabelPlacement = Telerik.Reporting.GraphAxisLabelPlacement.NextToAxis;
            graphAxis9.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis9.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis9.MajorGridLineStyle.Visible = false;
            graphAxis9.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            graphAxis9.MaxSize = Telerik.Reporting.Drawing.Unit.Cm(5D);
            graphAxis9.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis9.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis9.MinorGridLineStyle.Visible = false;
            graphAxis9.MinSize = Telerik.Reporting.Drawing.Unit.Cm(5D);
            graphAxis9.MultiLevelCategoryLabels = true;
            graphAxis9.Name = "GraphAxis2";
            categoryScale2.SpacingSlotCount = 5D;
            graphAxis9.Scale = categoryScale2;
            graphAxis9.Style.Visible = true;
            graphAxis9.TitlePlacement = Telerik.Reporting.GraphAxisTitlePlacement.End;
            // 
            // graphAxis1
            // 
            graphAxis1.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis1.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis1.MajorGridLineStyle.Visible = false;
            graphAxis1.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis1.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis1.MinorGridLineStyle.Visible = false;
            graphAxis1.Name = "GraphAxis1";
            graphAxis1.Scale = numericalScale2;
            // 
            // graphAxis6
            // 
            graphAxis6.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis6.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis6.MajorGridLineStyle.Visible = false;
            graphAxis6.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis6.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis6.MinorGridLineStyle.Visible = false;
            graphAxis6.Name = "GraphAxis2";
            graphAxis6.Scale = categoryScale3;
            // 
            // pageHeaderSection1
            // 
            pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(1.7);
            pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            txtHeader,
            pictureBox1});
            pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // txtHeader
            // 
            txtHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5), Telerik.Reporting.Drawing.Unit.Cm(0.5));
            txtHeader.Name = "txtHeader";
            txtHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.15), Telerik.Reporting.Drawing.Unit.Cm(0.6));
            txtHeader.Style.BackgroundColor = System.Drawing.Color.White;
            txtHeader.Style.Color = System.Drawing.Color.Black;
            txtHeader.Style.Font.Bold = true;
            txtHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Pixel(17D);
            txtHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            txtHeader.Value = "Top N Domains by Total Time (PCs)";
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(15.9), Telerik.Reporting.Drawing.Unit.Cm(0.3));
            pictureBox1.MimeType = "";
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.222), Telerik.Reporting.Drawing.Unit.Cm(1D));
            pictureBox1.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            pictureBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            pictureBox1.Value = "= assignLogo.assignLogo()";
            // 
            // detail
            // 
            detail.Height = Telerik.Reporting.Drawing.Unit.Cm(0.132);
            detail.Name = "detail";
            detail.Style.Visible = false;
            // 
            // pageFooterSection1
            // 
            pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(1.572);
            pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            shape1,
            textBox17,
            textBox16,
            textBox15});
            pageFooterSection1.Name = "pageFooterSection1";
            // 
            // shape1
            // 
            shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5), Telerik.Reporting.Drawing.Unit.Cm(0.252));
            shape1.Name = "shape1";
            shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(18.622), Telerik.Reporting.Drawing.Unit.Cm(0.271));
            shape1.Style.Visible = true;
            // 
            // textBox17
            // 
            textBox17.Anchoring = Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Bottom | Telerik.Reporting.AnchoringStyles.Left;
            textBox17.CanGrow = false;
            textBox17.CanShrink = false;
            textBox17.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.5), Telerik.Reporting.Drawing.Unit.Cm(0.665));
            textBox17.Multiline = false;
            textBox17.Name = "textBox17";
            textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.906), Telerik.Reporting.Drawing.Unit.Cm(0.6));
            textBox17.Style.Color = System.Drawing.Color.FromArgb(147, 147, 147);
            textBox17.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            textBox17.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            textBox17.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(0D);
            textBox17.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox17.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox17.Value = "= Time.footerDate()";
            // 
            // textBox16
            // 
            textBox16.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(7.6), Telerik.Reporting.Drawing.Unit.Cm(0.665));
            textBox16.Name = "textBox16";
            textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.7), Telerik.Reporting.Drawing.Unit.Cm(0.6));
            textBox16.Style.Color = System.Drawing.Color.Gray;
            textBox16.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox16.Value = "Copyright © BelreRix BrowseReporter";
            // 
            // textBox15
            // 
            textBox15.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(17.6), Telerik.Reporting.Drawing.Unit.Cm(0.665));
            textBox15.Name = "textBox15";
            textBox15.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.522), Telerik.Reporting.Drawing.Unit.Cm(0.6));
            textBox15.Style.Color = System.Drawing.Color.Gray;
            textBox15.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            textBox15.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox15.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox15.Value = "=PageNumber";
            // 
            // graphAxis2
            // 
            graphAxis2.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis2.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis2.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis2.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis2.MinorGridLineStyle.Visible = false;
            graphAxis2.Name = "GraphAxis2";
            graphAxis2.Scale = categoryScale4;
            // 
            // graphAxis3
            // 
            graphAxis3.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis3.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis3.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis3.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis3.MinorGridLineStyle.Visible = false;
            graphAxis3.Name = "GraphAxis3";
            graphAxis3.Scale = categoryScale5;
            // 
            // graphAxis4
            // 
            graphAxis4.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis4.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis4.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis4.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis4.MinorGridLineStyle.Visible = false;
            graphAxis4.Name = "GraphAxis2";
            graphAxis4.Scale = categoryScale6;
            // 
            // graphAxis5
            // 
            graphAxis5.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis5.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis5.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis5.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis5.MinorGridLineStyle.Visible = false;
            graphAxis5.Name = "GraphAxis3";
            graphAxis5.Scale = categoryScale7;
            // 
            // graphAxis7
            // 
            graphAxis7.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis7.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis7.MajorGridLineStyle.Visible = false;
            graphAxis7.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis7.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis7.MinorGridLineStyle.Visible = false;
            graphAxis7.Name = "GraphAxis1";
            graphAxis7.Scale = numericalScale3;
            // 
            // graphAxis8
            // 
            graphAxis8.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis8.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis8.MajorGridLineStyle.Visible = false;
            graphAxis8.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis8.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis8.MinorGridLineStyle.Visible = false;
            graphAxis8.Name = "GraphAxis3";
            graphAxis8.Scale = numericalScale4;
            // 
            // graphAxis10
            // 
            graphAxis10.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis10.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis10.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis10.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis10.MinorGridLineStyle.Visible = false;
            graphAxis10.Name = "GraphAxis1";
            graphAxis10.Scale = categoryScale8;
            // 
            // graphAxis11
            // 
            graphAxis11.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis11.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis11.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis11.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis11.MinorGridLineStyle.Visible = false;
            graphAxis11.Name = "GraphAxis3";
            graphAxis11.Scale = numericalScale5;
            // 
            // graphAxis12
            // 
            graphAxis12.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis12.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis12.MajorGridLineStyle.Visible = false;
            graphAxis12.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis12.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis12.MinorGridLineStyle.Visible = false;
            graphAxis12.Name = "GraphAxis1";
            graphAxis12.Scale = numericalScale6;
            // 
            // graphAxis14
            // 
            graphAxis14.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis14.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis14.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis14.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis14.MinorGridLineStyle.Visible = false;
            graphAxis14.Name = "GraphAxis2";
            graphAxis14.Scale = categoryScale9;
            // 
            // graphAxis15
            // 
            graphAxis15.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis15.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis15.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis15.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis15.MinorGridLineStyle.Visible = false;
            graphAxis15.Name = "GraphAxis2";
            graphAxis15.Scale = categoryScale10;
            // 
            // GraphTopNDomainByBrowsingTime
            // 
            DataSource = objGrpahTopNDomain;
            DocumentName = "Top N Domains by Browsing Time (Computers)";
            group1.DocumentMapText = "= Fields.COMPUTERGROUPNAME";
            group1.GroupFooter = groupFooterSection;
            group1.GroupHeader = groupHeaderSection;
            group1.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.COMPUTERGROUPNAME"));
            group1.Name = "grpParent";
            group1.Sortings.Add(new Telerik.Reporting.Sorting("= Fields.COMPUTERGROUPNAME", Telerik.Reporting.SortDirection.Asc));
            group2.DocumentMapText = "= Fields.COMPUTERNAME";
            group2.GroupFooter = groupFooterSection1;
            group2.GroupHeader = groupHeaderSection1;
            group2.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.COMPUTERNAME"));
            group2.Name = "grpComputer";
            group2.Sortings.Add(new Telerik.Reporting.Sorting("= Fields.COMPUTERNAME", Telerik.Reporting.SortDirection.Asc));
            group3.GroupFooter = groupFooterSection2;
            group3.GroupHeader = groupHeaderSection2;
            group3.Name = "grpDetails";
            Groups.AddRange(new Telerik.Reporting.Group[] {
            group1,
            group2,
            group3});
            Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            groupHeaderSection,
            groupFooterSection,
            groupHeaderSection1,
            groupFooterSection1,
            groupHeaderSection2,
            groupFooterSection2,
            pageHeaderSection1,
            detail,
            pageFooterSection1});
            Name = "GraphTopNDomainByBrowsingTime";
            PageSettings.ContinuousPaper = false;
            PageSettings.Landscape = false;
            PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] { styleRule1 });
            Width = Telerik.Reporting.Drawing.Unit.Cm(21.59D);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}

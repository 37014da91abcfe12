namespace ZALVERO.MinMaxPDFReport
{
    partial class ReportMinMaxDataTable
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            this.detail = new Telerik.Reporting.DetailSection();
            this.table1 = new Telerik.Reporting.Table();
            this.textBoxHD_Date = new Telerik.Reporting.TextBox();
            this.textBoxDate = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN1 = new Telerik.Reporting.TextBox();
            this.textBoxSN1 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN2 = new Telerik.Reporting.TextBox();
            this.textBoxSN2 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN3 = new Telerik.Reporting.TextBox();
            this.textBoxSN3 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN4 = new Telerik.Reporting.TextBox();
            this.textBoxSN4 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN5 = new Telerik.Reporting.TextBox();
            this.textBoxSN5 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN6 = new Telerik.Reporting.TextBox();
            this.textBoxSN6 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN7 = new Telerik.Reporting.TextBox();
            this.textBoxSN7 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN8 = new Telerik.Reporting.TextBox();
            this.textBoxSN8 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN9 = new Telerik.Reporting.TextBox();
            this.textBoxSN9 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN10 = new Telerik.Reporting.TextBox();
            this.textBoxSN10 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN11 = new Telerik.Reporting.TextBox();
            this.textBoxSN11 = new Telerik.Reporting.TextBox();
            this.textBoxHD_SN12 = new Telerik.Reporting.TextBox();
            this.textBoxSN12 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBoxHD_Date
            // 
            this.textBoxHD_Date.Name = "textBoxHD_Date";
            this.textBoxHD_Date.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_Date.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_Date.Style.Font.Bold = true;
            this.textBoxHD_Date.Style.Font.Name = "Segoe UI";
            this.textBoxHD_Date.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_Date.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_Date.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_Date.Value = "";
            // 
            // textBoxDate
            // 
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxDate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxDate.Style.Font.Name = "Segoe UI";
            this.textBoxDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxDate.Value = "=Fields.Date";
            // 
            // textBoxHD_SN1
            // 
            this.textBoxHD_SN1.Name = "textBoxHD_SN1";
            this.textBoxHD_SN1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN1.Style.Font.Bold = true;
            this.textBoxHD_SN1.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN1.Value = "";
            // 
            // textBoxSN1
            // 
            this.textBoxSN1.Name = "textBoxSN1";
            this.textBoxSN1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN1.Style.Font.Name = "Segoe UI";
            this.textBoxSN1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN1.Value = "=Fields.SN1";
            // 
            // textBoxHD_SN2
            // 
            this.textBoxHD_SN2.Name = "textBoxHD_SN2";
            this.textBoxHD_SN2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN2.Style.Font.Bold = true;
            this.textBoxHD_SN2.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN2.Value = "";
            // 
            // textBoxSN2
            // 
            this.textBoxSN2.Name = "textBoxSN2";
            this.textBoxSN2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN2.Style.Font.Name = "Segoe UI";
            this.textBoxSN2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN2.Value = "=Fields.SN2";
            // 
            // textBoxHD_SN3
            // 
            this.textBoxHD_SN3.Name = "textBoxHD_SN3";
            this.textBoxHD_SN3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN3.Style.Font.Bold = true;
            this.textBoxHD_SN3.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN3.Value = "";
            // 
            // textBoxSN3
            // 
            this.textBoxSN3.Name = "textBoxSN3";
            this.textBoxSN3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN3.Style.Font.Name = "Segoe UI";
            this.textBoxSN3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN3.Value = "=Fields.SN3";
            // 
            // textBoxHD_SN4
            // 
            this.textBoxHD_SN4.Name = "textBoxHD_SN4";
            this.textBoxHD_SN4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN4.Style.Font.Bold = true;
            this.textBoxHD_SN4.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN4.Value = "";
            // 
            // textBoxSN4
            // 
            this.textBoxSN4.Name = "textBoxSN4";
            this.textBoxSN4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN4.Style.Font.Name = "Segoe UI";
            this.textBoxSN4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN4.Value = "=Fields.SN4";
            // 
            // textBoxHD_SN5
            // 
            this.textBoxHD_SN5.Name = "textBoxHD_SN5";
            this.textBoxHD_SN5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN5.Style.Font.Bold = true;
            this.textBoxHD_SN5.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN5.Value = "";
            // 
            // textBoxSN5
            // 
            this.textBoxSN5.Name = "textBoxSN5";
            this.textBoxSN5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN5.Style.Font.Name = "Segoe UI";
            this.textBoxSN5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN5.Value = "=Fields.SN5";
            // 
            // textBoxHD_SN6
            // 
            this.textBoxHD_SN6.Name = "textBoxHD_SN6";
            this.textBoxHD_SN6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN6.Style.Font.Bold = true;
            this.textBoxHD_SN6.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN6.Value = "";
            // 
            // textBoxSN6
            // 
            this.textBoxSN6.Name = "textBoxSN6";
            this.textBoxSN6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN6.Style.Font.Name = "Segoe UI";
            this.textBoxSN6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN6.Value = "=Fields.SN6";
            // 
            // textBoxHD_SN7
            // 
            this.textBoxHD_SN7.Name = "textBoxHD_SN7";
            this.textBoxHD_SN7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN7.Style.Font.Bold = true;
            this.textBoxHD_SN7.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN7.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN7.Value = "";
            // 
            // textBoxSN7
            // 
            this.textBoxSN7.Name = "textBoxSN7";
            this.textBoxSN7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN7.Style.Font.Name = "Segoe UI";
            this.textBoxSN7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN7.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN7.Value = "=Fields.SN7";
            // 
            // textBoxHD_SN8
            // 
            this.textBoxHD_SN8.Name = "textBoxHD_SN8";
            this.textBoxHD_SN8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN8.Style.Font.Bold = true;
            this.textBoxHD_SN8.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN8.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN8.Value = "";
            // 
            // textBoxSN8
            // 
            this.textBoxSN8.Name = "textBoxSN8";
            this.textBoxSN8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN8.Style.Font.Name = "Segoe UI";
            this.textBoxSN8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN8.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN8.Value = "=Fields.SN8";
            // 
            // textBoxHD_SN9
            // 
            this.textBoxHD_SN9.Name = "textBoxHD_SN9";
            this.textBoxHD_SN9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN9.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN9.Style.Font.Bold = true;
            this.textBoxHD_SN9.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN9.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN9.Value = "";
            // 
            // textBoxSN9
            // 
            this.textBoxSN9.Name = "textBoxSN9";
            this.textBoxSN9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN9.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN9.Style.Font.Name = "Segoe UI";
            this.textBoxSN9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN9.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN9.Value = "=Fields.SN9";
            // 
            // textBoxHD_SN10
            // 
            this.textBoxHD_SN10.Name = "textBoxHD_SN10";
            this.textBoxHD_SN10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN10.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN10.Style.Font.Bold = true;
            this.textBoxHD_SN10.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN10.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN10.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN10.Value = "";
            // 
            // textBoxSN10
            // 
            this.textBoxSN10.Name = "textBoxSN10";
            this.textBoxSN10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN10.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN10.Style.Font.Name = "Segoe UI";
            this.textBoxSN10.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN10.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN10.Value = "=Fields.SN10";
            // 
            // textBoxHD_SN11
            // 
            this.textBoxHD_SN11.Name = "textBoxHD_SN11";
            this.textBoxHD_SN11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN11.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN11.Style.Font.Bold = true;
            this.textBoxHD_SN11.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN11.Value = "";
            // 
            // textBoxSN11
            // 
            this.textBoxSN11.Name = "textBoxSN11";
            this.textBoxSN11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN11.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN11.Style.Font.Name = "Segoe UI";
            this.textBoxSN11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN11.Value = "=Fields.SN11";
            // 
            // textBoxHD_SN12
            // 
            this.textBoxHD_SN12.Name = "textBoxHD_SN12";
            this.textBoxHD_SN12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(1.4D));
            this.textBoxHD_SN12.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxHD_SN12.Style.Font.Bold = true;
            this.textBoxHD_SN12.Style.Font.Name = "Segoe UI";
            this.textBoxHD_SN12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxHD_SN12.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxHD_SN12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxHD_SN12.Value = "";
            // 
            // textBoxSN12
            // 
            this.textBoxSN12.Name = "textBoxSN12";
            this.textBoxSN12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.95D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBoxSN12.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBoxSN12.Style.Font.Name = "Segoe UI";
            this.textBoxSN12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBoxSN12.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxSN12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBoxSN12.Value = "=Fields.SN12";
            // 
            // table1
            // 
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.6D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.95D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5D)));
            this.table1.Body.SetCellContent(0, 0, this.textBoxDate);
            this.table1.Body.SetCellContent(0, 1, this.textBoxSN1);
            this.table1.Body.SetCellContent(0, 2, this.textBoxSN2);
            this.table1.Body.SetCellContent(0, 3, this.textBoxSN3);
            this.table1.Body.SetCellContent(0, 4, this.textBoxSN4);
            this.table1.Body.SetCellContent(0, 5, this.textBoxSN5);
            this.table1.Body.SetCellContent(0, 6, this.textBoxSN6);
            this.table1.Body.SetCellContent(0, 7, this.textBoxSN7);
            this.table1.Body.SetCellContent(0, 8, this.textBoxSN8);
            this.table1.Body.SetCellContent(0, 9, this.textBoxSN9);
            this.table1.Body.SetCellContent(0, 10, this.textBoxSN10);
            this.table1.Body.SetCellContent(0, 11, this.textBoxSN11);
            this.table1.Body.SetCellContent(0, 12, this.textBoxSN12);
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.textBoxHD_Date;
            this.table1.ColumnGroups.Add(tableGroup1);
            tableGroup2.Name = "tableGroup2";
            tableGroup2.ReportItem = this.textBoxHD_SN1;
            this.table1.ColumnGroups.Add(tableGroup2);
            tableGroup3.Name = "tableGroup3";
            tableGroup3.ReportItem = this.textBoxHD_SN2;
            this.table1.ColumnGroups.Add(tableGroup3);
            tableGroup4.Name = "tableGroup4";
            tableGroup4.ReportItem = this.textBoxHD_SN3;
            this.table1.ColumnGroups.Add(tableGroup4);
            tableGroup5.Name = "tableGroup5";
            tableGroup5.ReportItem = this.textBoxHD_SN4;
            this.table1.ColumnGroups.Add(tableGroup5);
            tableGroup6.Name = "tableGroup6";
            tableGroup6.ReportItem = this.textBoxHD_SN5;
            this.table1.ColumnGroups.Add(tableGroup6);
            tableGroup7.Name = "tableGroup7";
            tableGroup7.ReportItem = this.textBoxHD_SN6;
            this.table1.ColumnGroups.Add(tableGroup7);
            tableGroup8.Name = "tableGroup8";
            tableGroup8.ReportItem = this.textBoxHD_SN7;
            this.table1.ColumnGroups.Add(tableGroup8);
            tableGroup9.Name = "tableGroup9";
            tableGroup9.ReportItem = this.textBoxHD_SN8;
            this.table1.ColumnGroups.Add(tableGroup9);
            tableGroup10.Name = "tableGroup10";
            tableGroup10.ReportItem = this.textBoxHD_SN9;
            this.table1.ColumnGroups.Add(tableGroup10);
            tableGroup11.Name = "tableGroup11";
            tableGroup11.ReportItem = this.textBoxHD_SN10;
            this.table1.ColumnGroups.Add(tableGroup11);
            tableGroup12.Name = "tableGroup12";
            tableGroup12.ReportItem = this.textBoxHD_SN11;
            this.table1.ColumnGroups.Add(tableGroup12);
            tableGroup13.Name = "tableGroup13";
            tableGroup13.ReportItem = this.textBoxHD_SN12;
            this.table1.ColumnGroups.Add(tableGroup13);
            this.table1.ColumnHeadersPrintOnEveryPage = true;
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxDate,
            this.textBoxSN1,
            this.textBoxSN2,
            this.textBoxSN3,
            this.textBoxSN4,
            this.textBoxSN5,
            this.textBoxSN6,
            this.textBoxSN7,
            this.textBoxSN8,
            this.textBoxSN9,
            this.textBoxSN10,
            this.textBoxSN11,
            this.textBoxSN12,
            this.textBoxHD_Date,
            this.textBoxHD_SN1,
            this.textBoxHD_SN2,
            this.textBoxHD_SN3,
            this.textBoxHD_SN4,
            this.textBoxHD_SN5,
            this.textBoxHD_SN6,
            this.textBoxHD_SN7,
            this.textBoxHD_SN8,
            this.textBoxHD_SN9,
            this.textBoxHD_SN10,
            this.textBoxHD_SN11,
            this.textBoxHD_SN12});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.table1.Name = "table1";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(((string)(null))));
            detailTableGroup.Name = "detailTableGroup";
            this.table1.RowGroups.Add(detailTableGroup);
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(26D), Telerik.Reporting.Drawing.Unit.Cm(1.9D));
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(2D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table1});
            this.detail.KeepTogether = false;
            this.detail.Name = "detail";
            // 
            // ReportMinMaxDataTable
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "ReportMinMaxDataTable";
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            this.Width = Telerik.Reporting.Drawing.Unit.Cm(26D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        private Telerik.Reporting.DetailSection detail;
        internal Telerik.Reporting.Table table1;
        internal Telerik.Reporting.TextBox textBoxHD_Date;
        private Telerik.Reporting.TextBox textBoxDate;
        internal Telerik.Reporting.TextBox textBoxHD_SN1;
        private Telerik.Reporting.TextBox textBoxSN1;
        internal Telerik.Reporting.TextBox textBoxHD_SN2;
        private Telerik.Reporting.TextBox textBoxSN2;
        internal Telerik.Reporting.TextBox textBoxHD_SN3;
        private Telerik.Reporting.TextBox textBoxSN3;
        internal Telerik.Reporting.TextBox textBoxHD_SN4;
        private Telerik.Reporting.TextBox textBoxSN4;
        internal Telerik.Reporting.TextBox textBoxHD_SN5;
        private Telerik.Reporting.TextBox textBoxSN5;
        internal Telerik.Reporting.TextBox textBoxHD_SN6;
        private Telerik.Reporting.TextBox textBoxSN6;
        internal Telerik.Reporting.TextBox textBoxHD_SN7;
        private Telerik.Reporting.TextBox textBoxSN7;
        internal Telerik.Reporting.TextBox textBoxHD_SN8;
        private Telerik.Reporting.TextBox textBoxSN8;
        internal Telerik.Reporting.TextBox textBoxHD_SN9;
        private Telerik.Reporting.TextBox textBoxSN9;
        internal Telerik.Reporting.TextBox textBoxHD_SN10;
        private Telerik.Reporting.TextBox textBoxSN10;
        internal Telerik.Reporting.TextBox textBoxHD_SN11;
        private Telerik.Reporting.TextBox textBoxSN11;
        internal Telerik.Reporting.TextBox textBoxHD_SN12;
        private Telerik.Reporting.TextBox textBoxSN12;
    }
}

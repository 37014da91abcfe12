/*
 * Lays out a landscape A4 sensor property sheet as a Telerik report: header boxes, a label and
 * value table, four empty panels and a notes line. Value boxes start blank and are exposed as
 * fields for callers to fill. Construction builds the layout, then applies a font.
 */
using ZALVERO.ReportInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace ZALVERO.SystemConfigurationPDFReport
{
	public class SensorProperties : Telerik.Reporting.Report
	{
		public Telerik.Reporting.TextBox textBoxID;
		public Telerik.Reporting.TextBox textBoxSensor;
		/// <summary>
		/// Seven label and value rows; heights 6 × 0.6 + 0.5 give its 4.1 cm height.
		/// </summary>
		private Telerik.Reporting.Table table1;
		public Telerik.Reporting.TextBox textBoxSiteName;
		public Telerik.Reporting.TextBox textBoxZone;
		public Telerik.Reporting.TextBox textBoxSensorProperties;
		public Telerik.Reporting.TextBox textBoxHD_General;
		internal Telerik.Reporting.TextBox textBoxLoggingInterval;
		internal Telerik.Reporting.TextBox textBoxFamilyType;
		internal Telerik.Reporting.TextBox textBoxHardwareSerialNo;
		internal Telerik.Reporting.TextBox textBoxHD_Units;
		internal Telerik.Reporting.TextBox textBoxUnits;
		internal Telerik.Reporting.TextBox textBoxHD_SensorOutofService;
		internal Telerik.Reporting.TextBox textBoxSensorOutofService;
		internal Telerik.Reporting.TextBox textBoxLocation;
		/// <summary>
		/// Page breaks before and after, with KeepTogether, put each detail on its own page.
		/// </summary>
		private Telerik.Reporting.DetailSection detail;
		internal Telerik.Reporting.Panel panelCalibration;
		internal Telerik.Reporting.TextBox textBoxCalibrationDueDate;
		internal Telerik.Reporting.Panel panelAlarmLevels;
		internal Telerik.Reporting.Panel panelAlarmAdvanced;
		public Telerik.Reporting.TextBox textBoxHD_Notes;
		public Telerik.Reporting.TextBox textBoxNotes;
		internal Telerik.Reporting.Panel panelFilters;
		internal Telerik.Reporting.TextBox textBoxHD_LoggingInterval;
		internal Telerik.Reporting.TextBox textBoxHD_FamilyType;
		internal Telerik.Reporting.TextBox textBoxHD_HardwareSerialNo;
		internal Telerik.Reporting.TextBox textBoxHD_Location;
		internal Telerik.Reporting.TextBox textBoxHD_CalibrationDueDate;

		public SensorProperties() : this("Segoe UI")
		{
		}


		public SensorProperties(string font)
		{
			InitializeComponent();
			// Runs after InitializeComponent, since Items stays empty until the detail section is
			// added.
			FontHelper.ApplyFont(Items, font);
		}

		#region Designer generated code

		private void table1_ItemDataBound(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Width 25.02 cm fits the 26.3 cm left by A4 landscape's 29.7 cm minus two 1.7 cm side
		/// margins.
		/// </summary>
		private void InitializeComponent()
		{
			Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.TableGroup group6 = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
			Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
			this.detail = new Telerik.Reporting.DetailSection();
			this.textBoxID = new Telerik.Reporting.TextBox();
			this.textBoxSensor = new Telerik.Reporting.TextBox();
			this.table1 = new Telerik.Reporting.Table();
			this.textBoxHD_LoggingInterval = new Telerik.Reporting.TextBox();
			this.textBoxLoggingInterval = new Telerik.Reporting.TextBox();
			this.textBoxHD_FamilyType = new Telerik.Reporting.TextBox();
			this.textBoxFamilyType = new Telerik.Reporting.TextBox();
			this.textBoxHD_HardwareSerialNo = new Telerik.Reporting.TextBox();
			this.textBoxHardwareSerialNo = new Telerik.Reporting.TextBox();
			this.textBoxHD_Units = new Telerik.Reporting.TextBox();
			this.textBoxUnits = new Telerik.Reporting.TextBox();
			this.textBoxHD_SensorOutofService = new Telerik.Reporting.TextBox();
			this.textBoxSensorOutofService = new Telerik.Reporting.TextBox();
			this.textBoxHD_Location = new Telerik.Reporting.TextBox();
			this.textBoxLocation = new Telerik.Reporting.TextBox();
			this.textBoxHD_CalibrationDueDate = new Telerik.Reporting.TextBox();
			this.textBoxCalibrationDueDate = new Telerik.Reporting.TextBox();
			this.textBoxSiteName = new Telerik.Reporting.TextBox();
			this.textBoxZone = new Telerik.Reporting.TextBox();
			this.textBoxSensorProperties = new Telerik.Reporting.TextBox();
			this.textBoxHD_General = new Telerik.Reporting.TextBox();
			this.panelCalibration = new Telerik.Reporting.Panel();
			this.panelAlarmLevels = new Telerik.Reporting.Panel();
			this.panelAlarmAdvanced = new Telerik.Reporting.Panel();
			this.textBoxHD_Notes = new Telerik.Reporting.TextBox();
			this.textBoxNotes = new Telerik.Reporting.TextBox();
			this.panelFilters = new Telerik.Reporting.Panel();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

			//
			//detail
			//
			detail.Height = Telerik.Reporting.Drawing.Unit.Cm(13.499999046325684D);
			detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxID,
            this.textBoxSensor,
            this.table1,
            this.textBoxSiteName,
            this.textBoxZone,
            this.textBoxSensorProperties,
            this.textBoxHD_General,
            this.panelCalibration,
            this.panelAlarmLevels,
            this.panelAlarmAdvanced,
            this.textBoxHD_Notes,
            this.textBoxNotes,
            this.panelFilters});
			detail.KeepTogether = true;
			detail.Name = "detail";
			detail.PageBreak = Telerik.Reporting.PageBreak.BeforeAndAfter;
			detail.Style.Font.Name = "Segoe UI";
			//
			//textBoxID
			//
			this.textBoxID.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(12.500201225280762D), Telerik.Reporting.Drawing.Unit.Cm(1.9000000953674316D));
			this.textBoxID.Name = "textBoxID";
			this.textBoxID.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499699592590332D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
			this.textBoxID.Style.BackgroundColor = System.Drawing.Color.White;
			this.textBoxID.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxID.Style.Font.Bold = true;
			this.textBoxID.Style.Font.Name = "Segoe UI";
			this.textBoxID.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
			this.textBoxID.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxID.Value = "ID: ";
			//
			//textBoxSensor
			//
			this.textBoxSensor.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.9000000953674316D));
			this.textBoxSensor.Name = "textBoxSensor";
			this.textBoxSensor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499900817871094D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
			this.textBoxSensor.Style.BackgroundColor = System.Drawing.Color.White;
			this.textBoxSensor.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxSensor.Style.Font.Bold = true;
			this.textBoxSensor.Style.Font.Name = "Segoe UI";
			this.textBoxSensor.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
			this.textBoxSensor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxSensor.Value = "Sensor:";
			//
			//table1
			//
			this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(7.487082481384277D)));
			this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.999999046325684D)));
			this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5999999046325684D)));
			this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5999999046325684D)));
			this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5999998450279236D)));
			this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5999998450279236D)));
			this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5999998450279236D)));
			this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5999998450279236D)));
			this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D)));
			this.table1.Body.SetCellContent(0, 0, this.textBoxHD_LoggingInterval);
			this.table1.Body.SetCellContent(0, 1, this.textBoxLoggingInterval);
			this.table1.Body.SetCellContent(1, 0, this.textBoxHD_FamilyType);
			this.table1.Body.SetCellContent(1, 1, this.textBoxFamilyType);
			this.table1.Body.SetCellContent(2, 0, this.textBoxHD_HardwareSerialNo);
			this.table1.Body.SetCellContent(2, 1, this.textBoxHardwareSerialNo);
			this.table1.Body.SetCellContent(3, 0, this.textBoxHD_Units);
			this.table1.Body.SetCellContent(3, 1, this.textBoxUnits);
			this.table1.Body.SetCellContent(4, 0, this.textBoxHD_SensorOutofService);
			this.table1.Body.SetCellContent(4, 1, this.textBoxSensorOutofService);
			this.table1.Body.SetCellContent(5, 0, this.textBoxHD_Location);
			this.table1.Body.SetCellContent(5, 1, this.textBoxLocation);
			this.table1.Body.SetCellContent(6, 0, this.textBoxHD_CalibrationDueDate);
			this.table1.Body.SetCellContent(6, 1, this.textBoxCalibrationDueDate);
			tableGroup.Name = "tableGroup";
			tableGroup1.Name = "tableGroup1";
			this.table1.ColumnGroups.Add(tableGroup);
			this.table1.ColumnGroups.Add(tableGroup1);
			this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBoxHD_LoggingInterval,
            this.textBoxLoggingInterval,
            this.textBoxHD_FamilyType,
            this.textBoxFamilyType,
            this.textBoxHD_HardwareSerialNo,
            this.textBoxHardwareSerialNo,
            this.textBoxHD_Units,
            this.textBoxUnits,
            this.textBoxHD_SensorOutofService,
            this.textBoxSensorOutofService,
            this.textBoxHD_Location,
            this.textBoxLocation,
            this.textBoxHD_CalibrationDueDate,
            this.textBoxCalibrationDueDate});
			this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(3.499999761581421D));
			this.table1.Name = "table1";
			group2.Name = "group2";
			group3.Name = "group3";
			group4.Name = "group4";
			group1.Name = "group1";
			group5.Name = "group5";
			group6.Name = "group6";
			group.Name = "group";
			tableGroup2.ChildGroups.Add(group2);
			tableGroup2.ChildGroups.Add(group3);
			tableGroup2.ChildGroups.Add(group4);
			tableGroup2.ChildGroups.Add(group1);
			tableGroup2.ChildGroups.Add(group5);
			tableGroup2.ChildGroups.Add(group6);
			tableGroup2.ChildGroups.Add(group);
			tableGroup2.Groupings.Add(new Telerik.Reporting.Grouping(null));
			tableGroup2.Name = "detailTableGroup";
			this.table1.RowGroups.Add(tableGroup2);
			this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.487081527709961D), Telerik.Reporting.Drawing.Unit.Cm(4.099998950958252D));
			this.table1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.table1.Style.Font.Name = "Segoe UI";
			//
			//textBoxHD_LoggingInterval
			//
			this.textBoxHD_LoggingInterval.Name = "textBoxHD_LoggingInterval";
			this.textBoxHD_LoggingInterval.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.487082481384277D), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131D));
			this.textBoxHD_LoggingInterval.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxHD_LoggingInterval.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxHD_LoggingInterval.Style.Font.Name = "Segoe UI";
			this.textBoxHD_LoggingInterval.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHD_LoggingInterval.StyleName = "";
			this.textBoxHD_LoggingInterval.Value = "Logging Interval (Mins)";
			//
			//textBoxLoggingInterval
			//
			this.textBoxLoggingInterval.Name = "textBoxLoggingInterval";
			this.textBoxLoggingInterval.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131D));
			this.textBoxLoggingInterval.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxLoggingInterval.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxLoggingInterval.Style.Font.Name = "Segoe UI";
			this.textBoxLoggingInterval.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxLoggingInterval.StyleName = "";
			//
			//textBoxHD_FamilyType
			//
			this.textBoxHD_FamilyType.Name = "textBoxHD_FamilyType";
			this.textBoxHD_FamilyType.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.487082481384277D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
			this.textBoxHD_FamilyType.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxHD_FamilyType.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxHD_FamilyType.Style.Font.Name = "Segoe UI";
			this.textBoxHD_FamilyType.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHD_FamilyType.StyleName = "";
			this.textBoxHD_FamilyType.Value = "Family Type";
			//
			//textBoxFamilyType
			//
			this.textBoxFamilyType.Name = "textBoxFamilyType";
			this.textBoxFamilyType.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999998569488525D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
			this.textBoxFamilyType.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxFamilyType.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxFamilyType.Style.Font.Name = "Segoe UI";
			this.textBoxFamilyType.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxFamilyType.StyleName = "";
			//
			//textBoxHD_HardwareSerialNo
			//
			this.textBoxHD_HardwareSerialNo.Name = "textBoxHD_HardwareSerialNo";
			this.textBoxHD_HardwareSerialNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.487082004547119D), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131D));
			this.textBoxHD_HardwareSerialNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxHD_HardwareSerialNo.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxHD_HardwareSerialNo.Style.Font.Name = "Segoe UI";
			this.textBoxHD_HardwareSerialNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHD_HardwareSerialNo.StyleName = "";
			this.textBoxHD_HardwareSerialNo.Value = "Hardware Serial No";
			//
			//textBoxHardwareSerialNo
			//
			this.textBoxHardwareSerialNo.Name = "textBoxHardwareSerialNo";
			this.textBoxHardwareSerialNo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999998569488525D), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131D));
			this.textBoxHardwareSerialNo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxHardwareSerialNo.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxHardwareSerialNo.Style.Font.Name = "Segoe UI";
			this.textBoxHardwareSerialNo.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHardwareSerialNo.StyleName = "";
			//
			//textBoxHD_Units
			//
			this.textBoxHD_Units.Name = "textBoxHD_Units";
			this.textBoxHD_Units.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.487082481384277D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
			this.textBoxHD_Units.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxHD_Units.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxHD_Units.Style.Font.Name = "Segoe UI";
			this.textBoxHD_Units.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHD_Units.StyleName = "";
			this.textBoxHD_Units.Value = "Units";
			//
			//textBoxUnits
			//
			this.textBoxUnits.Name = "textBoxUnits";
			this.textBoxUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000834465027D));
			this.textBoxUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxUnits.Style.Font.Name = "Segoe UI";
			this.textBoxUnits.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxUnits.StyleName = "";
			//
			//textBoxHD_SensorOutofService
			//
			this.textBoxHD_SensorOutofService.Multiline = true;
			this.textBoxHD_SensorOutofService.Name = "textBoxHD_SensorOutofService";
			this.textBoxHD_SensorOutofService.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.487082481384277D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
			this.textBoxHD_SensorOutofService.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxHD_SensorOutofService.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxHD_SensorOutofService.Style.Font.Name = "Segoe UI";
			this.textBoxHD_SensorOutofService.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHD_SensorOutofService.StyleName = "";
			this.textBoxHD_SensorOutofService.Value = "Sensor Out of Service";
			//
			//textBoxSensorOutofService
			//
			this.textBoxSensorOutofService.Multiline = true;
			this.textBoxSensorOutofService.Name = "textBoxSensorOutofService";
			this.textBoxSensorOutofService.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999998569488525D), Telerik.Reporting.Drawing.Unit.Cm(0.6000000238418579D));
			this.textBoxSensorOutofService.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxSensorOutofService.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxSensorOutofService.Style.Font.Name = "Segoe UI";
			this.textBoxSensorOutofService.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxSensorOutofService.StyleName = "";
			//
			//textBoxHD_Location
			//
			this.textBoxHD_Location.Name = "textBoxHD_Location";
			this.textBoxHD_Location.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.487082004547119D), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131D));
			this.textBoxHD_Location.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxHD_Location.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxHD_Location.Style.Font.Name = "Segoe UI";
			this.textBoxHD_Location.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHD_Location.StyleName = "";
			this.textBoxHD_Location.Value = "Location";
			//
			//textBoxLocation
			//
			this.textBoxLocation.Multiline = true;
			this.textBoxLocation.Name = "textBoxLocation";
			this.textBoxLocation.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999998569488525D), Telerik.Reporting.Drawing.Unit.Cm(0.5999999642372131D));
			this.textBoxLocation.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxLocation.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxLocation.Style.Font.Name = "Segoe UI";
			this.textBoxLocation.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxLocation.StyleName = "";
			//
			//textBoxHD_CalibrationDueDate
			//
			this.textBoxHD_CalibrationDueDate.Name = "textBoxHD_CalibrationDueDate";
			this.textBoxHD_CalibrationDueDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(7.487082481384277D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
			this.textBoxHD_CalibrationDueDate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxHD_CalibrationDueDate.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxHD_CalibrationDueDate.Style.Font.Name = "Segoe UI";
			this.textBoxHD_CalibrationDueDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHD_CalibrationDueDate.StyleName = "";
			this.textBoxHD_CalibrationDueDate.Value = "Calibration Due Date";
			//
			//textBoxCalibrationDueDate
			//
			this.textBoxCalibrationDueDate.Name = "textBoxCalibrationDueDate";
			this.textBoxCalibrationDueDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
			this.textBoxCalibrationDueDate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxCalibrationDueDate.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
			this.textBoxCalibrationDueDate.Style.Font.Name = "Segoe UI";
			this.textBoxCalibrationDueDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxCalibrationDueDate.StyleName = "";
			//
			//textBoxSiteName
			//
			this.textBoxSiteName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
			this.textBoxSiteName.Name = "textBoxSiteName";
			this.textBoxSiteName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499899864196777D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
			this.textBoxSiteName.Style.BackgroundColor = System.Drawing.Color.White;
			this.textBoxSiteName.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxSiteName.Style.Font.Bold = true;
			this.textBoxSiteName.Style.Font.Name = "Segoe UI";
			this.textBoxSiteName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
			this.textBoxSiteName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxSiteName.Value = "Site: ";
			//
			//textBoxZone
			//
			this.textBoxZone.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(12.500201225280762D), Telerik.Reporting.Drawing.Unit.Cm(1.2000000476837158D));
			this.textBoxZone.Name = "textBoxZone";
			this.textBoxZone.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499698638916016D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
			this.textBoxZone.Style.BackgroundColor = System.Drawing.Color.White;
			this.textBoxZone.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
			this.textBoxZone.Style.Font.Bold = true;
			this.textBoxZone.Style.Font.Name = "Segoe UI";
			this.textBoxZone.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
			this.textBoxZone.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxZone.Value = "Zone: ";
			//
			//textBoxSensorProperties
			//
			this.textBoxSensorProperties.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0.4999999403953552D));
			this.textBoxSensorProperties.Name = "textBoxSensorProperties";
			this.textBoxSensorProperties.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.999900817871094D), Telerik.Reporting.Drawing.Unit.Cm(0.5999001860618591D));
			this.textBoxSensorProperties.Style.Font.Bold = true;
			this.textBoxSensorProperties.Style.Font.Name = "Segoe UI";
			this.textBoxSensorProperties.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
			this.textBoxSensorProperties.Style.Font.Underline = true;
			this.textBoxSensorProperties.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
			this.textBoxSensorProperties.Value = "Sensor Properties";
			//
			//textBoxHD_General
			//
			this.textBoxHD_General.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00030359902302734554D), Telerik.Reporting.Drawing.Unit.Cm(2.6999998092651367D));
			this.textBoxHD_General.Name = "textBoxHD_General";
			this.textBoxHD_General.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(12.499699592590332D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
			this.textBoxHD_General.Style.BackgroundColor = System.Drawing.Color.White;
			this.textBoxHD_General.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
			this.textBoxHD_General.Style.Font.Bold = true;
			this.textBoxHD_General.Style.Font.Name = "Segoe UI";
			this.textBoxHD_General.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
			this.textBoxHD_General.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHD_General.Value = "General Information";
			//
			//panelCalibration
			//
			this.panelCalibration.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00030359902302734554D), Telerik.Reporting.Drawing.Unit.Cm(7.699999809265137D));
			this.panelCalibration.Name = "panelCalibration";
			this.panelCalibration.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23.215187072753906D), Telerik.Reporting.Drawing.Unit.Cm(1.0000007152557373D));
			this.panelCalibration.Style.Font.Name = "Segoe UI";
			//
			//panelAlarmLevels
			//
			this.panelAlarmLevels.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00030359902302734554D), Telerik.Reporting.Drawing.Unit.Cm(8.800000190734863D));
			this.panelAlarmLevels.Name = "panelAlarmLevels";
			this.panelAlarmLevels.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23.215187072753906D), Telerik.Reporting.Drawing.Unit.Cm(0.9999999403953552D));
			this.panelAlarmLevels.Style.Font.Name = "Segoe UI";
			//
			//panelAlarmAdvanced
			//
			this.panelAlarmAdvanced.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00030359902302734554D), Telerik.Reporting.Drawing.Unit.Cm(9.90000057220459D));
			this.panelAlarmAdvanced.Name = "panelAlarmAdvanced";
			this.panelAlarmAdvanced.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23.215187072753906D), Telerik.Reporting.Drawing.Unit.Cm(0.9999999403953552D));
			this.panelAlarmAdvanced.Style.Font.Name = "Segoe UI";
			//
			//textBoxHD_Notes
			//
			this.textBoxHD_Notes.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00030359902302734554D), Telerik.Reporting.Drawing.Unit.Cm(11D));
			this.textBoxHD_Notes.Name = "textBoxHD_Notes";
			this.textBoxHD_Notes.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.099696636199951D), Telerik.Reporting.Drawing.Unit.Cm(0.9998000264167786D));
			this.textBoxHD_Notes.Style.BackgroundColor = System.Drawing.Color.White;
			this.textBoxHD_Notes.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
			this.textBoxHD_Notes.Style.Font.Bold = true;
			this.textBoxHD_Notes.Style.Font.Name = "Segoe UI";
			this.textBoxHD_Notes.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
			this.textBoxHD_Notes.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxHD_Notes.Value = "Alarm Notes: ";
			//
			//textBoxNotes
			//
			this.textBoxNotes.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(2.1002004146575928D), Telerik.Reporting.Drawing.Unit.Cm(11D));
			this.textBoxNotes.Name = "textBoxNotes";
			this.textBoxNotes.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(10.399802207946777D), Telerik.Reporting.Drawing.Unit.Cm(0.9998000264167786D));
			this.textBoxNotes.Style.BackgroundColor = System.Drawing.Color.White;
			this.textBoxNotes.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.None;
			this.textBoxNotes.Style.Font.Bold = true;
			this.textBoxNotes.Style.Font.Name = "Segoe UI";
			this.textBoxNotes.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
			this.textBoxNotes.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
			this.textBoxNotes.Value = "";
			//
			//panelFilters
			//
			this.panelFilters.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00030359902302734554D), Telerik.Reporting.Drawing.Unit.Cm(12.100000381469727D));
			this.panelFilters.Name = "panelFilters";
			this.panelFilters.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(23.215187072753906D), Telerik.Reporting.Drawing.Unit.Cm(0.9999999403953552D));
			this.panelFilters.Style.Font.Name = "Segoe UI";
			//
			//SensorProperties
			//
			this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
			this.Name = "SensorProperties";
			this.PageSettings.Landscape = true;
			this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(17D), Telerik.Reporting.Drawing.Unit.Mm(12D), Telerik.Reporting.Drawing.Unit.Mm(6D));
			this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
			this.Style.BackgroundColor = System.Drawing.Color.White;
			styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
			styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
			styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
			this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
			this.Width = Telerik.Reporting.Drawing.Unit.Cm(25.015491485595703D);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion
	}
}

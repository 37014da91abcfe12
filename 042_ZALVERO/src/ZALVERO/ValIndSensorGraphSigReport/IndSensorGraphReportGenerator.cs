/*
 * Builds the sensor descriptions for a report from the database and renders one sensor-graph
 * report page per sensor. BuildSensorDescs reads the report's sensors in their configured order
 * and sizes each sensor's channel arrays from its type definition, then fills channel types,
 * property keys, parameter titles and units. RunGraphReport takes one of those descriptions, fills
 * the page header from the base class state, plots the graph and sets sReportFileName, which
 * callers then use when exporting. The sensor definitions are loaded on the first BuildSensorDescs
 * call and kept for later calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;

using ZALVERO.ReportInterface;
using ZALVERO.SensorDefinitions;
using ZALVERO.ValSensorGraphReport;
using ServiceLogging;

using Telerik.Reporting;

namespace ZALVERO.ValIndSensorGraphSigReport
{
   public class IndSensorGraphReportGenerator : CBaseSensorGraphReport
   {
      /// <summary>
      /// Created lazily in BuildSensorDescs and reused, so the definitions are loaded once per
      /// generator instance.
      /// </summary>
      private SensorDefs sensorDefs;

      #region Protected Methods
      protected override void SetTranslationResources(CTranslateHelper translationHelper)
      {
         translationHelper.SetTranslationResource(typeof(CBaseSensorGraphReport), new[] { "ZALVERO.ValIndSensorGraphSigReport.ValIndSensorGraphSigReportStrings" });
      }

      protected List<SensorDesc> BuildSensorDescs(int reportID)
      {
			List<SensorDesc> sensorDescs = new List<SensorDesc>();
         try
         {
				// The sensor reader stays open on conSite while the per-sensor property query
				// runs, so that query needs its own connection.
				using (SqlConnection conSite = new SqlConnection(dbConnection))
				{
					using (SqlConnection conth = new SqlConnection(dbConnection))
					{
						using (SqlConnection conmain = new SqlConnection(dbConnection))
						{
							using (SqlCommand commandChannelProperties = new SqlCommand("", conth))
							{
								if (sensorDefs == null)
								{
									sensorDefs = new SensorDefs();
								}

								// Sensors come back in RS.sensorOrder, so the list and the pages
								// built from it keep the configured report order.
								string sqlSensors = "SELECT SN.sensorSerialNo, SN.sensorName, SN.idSensorType FROM dbo.sensor SN JOIN dbo.reportSettings RS ON SN.sensorSerialNo = RS.sensorSerialNo WHERE RS.idReport = " +
								                    reportID.ToString(CultureInfo.InvariantCulture) + " ORDER BY RS.sensorOrder;";
								using (SqlCommand commandSensor = new SqlCommand(sqlSensors, conSite))
								{
									conSite.Open();
									using (SqlCommand commandSensorChannels = new SqlCommand("", conmain))
									{
										using (SqlDataReader readerSensorParameters = commandSensor.ExecuteReader())
										{
											while (readerSensorParameters.Read())
											{
												SensorDesc sensorDesc = new SensorDesc();
												sensorDesc.iSensorDBSN = readerSensorParameters.GetInt32(0);

												sensorDesc.sName = readerSensorParameters.GetString(1);
												sensorDesc.iTypeCode = readerSensorParameters.GetInt32(2);
												// All four arrays are sized to the type's output
												// channel count, and every index written below must
												// be below that count.
												sensorDesc.eChanTypes = new ChannelType[sensorDefs[sensorDesc.iTypeCode].iNumberOfOutputChannels];
												sensorDesc.sParameters = new String[sensorDefs[sensorDesc.iTypeCode].iNumberOfOutputChannels];
												sensorDesc.sUnits = new String[sensorDefs[sensorDesc.iTypeCode].iNumberOfOutputChannels];
												sensorDesc.ChannelProperties = new String[sensorDefs[sensorDesc.iTypeCode].iNumberOfOutputChannels];

												sensorDesc.CalculationUnits = DataReportHelper.GetChannelUnits(dbConnection, readerSensorParameters.GetInt32(0));
												// Only real output channels get a type; compensation
												// and control channels and those with
												// sensorChannelNo 0 or less leave their slot at the
												// enum default.
												foreach (Channel c in sensorDefs[sensorDesc.iTypeCode].Values.Where(x => x.sensorChannelNo > 0 && !x.Compensation && !x.controlChannel))
												{
													sensorDesc.eChanTypes[c.OutChannelIndex] = c.type;
												}

												string sqlChannelProperties =
													string.Format(
														"SELECT channelNumber, propertyName, defaultUnits FROM sensorproperties JOIN sensortypeproperties ON idSensorProperties = sensorProperties_idSensorProperties WHERE sensorType_idSensorType = {0} AND compensationChannel = 0;",
														sensorDesc.iTypeCode.ToString(CultureInfo.InvariantCulture));
												commandChannelProperties.CommandText = sqlChannelProperties;

												// These connections are opened once per sensor and
												// closed again below; opening a connection that is
												// already open throws, so the Close calls must run
												// before the next sensor.
												conmain.Open();
												conth.Open();
												using (SqlDataReader readerSensorChannels = commandChannelProperties.ExecuteReader())
												{
													// Properties fill the arrays at the output index of
													// the channel matching channelNumber, or in row order
													// when no output channel matches. If there are more
													// property rows than output channels, the write goes
													// past the end of the array and throws.
													int iOutChannelIndex = 0;
													while (readerSensorChannels.Read())
													{
														int sensorChannelNo = readerSensorChannels.GetInt32(0);
														string sChannelNo = sensorChannelNo.ToString(CultureInfo.InvariantCulture);
														// Where several definitions match the channel
														// number, First takes the earliest one. For example,
														// on the third property row with no match,
														// iOutChannelIndex is 2 and the row lands in slot 2.
														int iIndex = sensorDefs[sensorDesc.iTypeCode].Values.Where(x => x.outChannelNo == sensorChannelNo && !x.Compensation && !x.controlChannel).Select(x => x.OutChannelIndex).DefaultIfEmpty(iOutChannelIndex).First();
														string sKey = readerSensorChannels.GetString(1);
														sensorDesc.ChannelProperties[iIndex] = sKey;
														string sDefaultChannelUnitType = readerSensorChannels.IsDBNull(2) ? string.Empty : readerSensorChannels.GetString(2);
														string sParameter = DataAccess.GetChannelParameterTitle(dbConnection, sensorDesc.iSensorDBSN, sensorChannelNo, sKey);
														string sParameterUnits = DataAccess.GetChannelParameterUnits(dbConnection, sensorDesc.iSensorDBSN, sensorChannelNo, sDefaultChannelUnitType);

														// A blank stored title, or one equal to the raw key,
														// is replaced by the translated key, so the page
														// never shows the untranslated property name.
														sensorDesc.sParameters[iIndex] = String.IsNullOrWhiteSpace(sParameter) || sParameter.Equals(sKey) ? TranslationHelper.TranslateUnitType(sKey) : sParameter;
														// A null defaultUnits column became an empty string
														// above, so with no stored units the unit text is
														// empty.
														sensorDesc.sUnits[iIndex] = String.IsNullOrWhiteSpace(sParameterUnits) || sParameterUnits.Equals(sDefaultChannelUnitType) ? sDefaultChannelUnitType : sParameterUnits;
														iOutChannelIndex++;
													}
												}
												conmain.Close();
												conth.Close();

												sensorDescs.Add(sensorDesc);
											}
										}

									}
								}
							}
						}
					}
				}

				return sensorDescs;
         }
			catch (SqlException e)
			{
				// Any SQL error discards sensors already read and returns an empty list, so
				// callers render no pages. Other exceptions are not caught here and reach the
				// caller.
				CLogIF.WriteEventLogEntry(e.Message, System.Diagnostics.EventLogEntryType.Error, 51006);
				return new List<SensorDesc>();
			}
		}

      protected ReporSensorGraph RunGraphReport(SensorDesc sensorDesc, bool ShowSignature, bool useDefaultParamSettings = false)
      {
         ReporSensorGraph graphReport = new ReporSensorGraph(FontHelper.GetSupportedFont(TranslationHelper.Language));

         graphReport.textBoxHD_Title.Value = TranslationHelper.Translate("HDTitle") + ":";
         graphReport.textBoxTitle.Value = sReportName;
         graphReport.pictureBoxLogo.Value = IsCustomerLogoExisting ? CustomerLogo : ReportLogo;
         graphReport.pictureBoxFooterLogo.Value = ReportFooterLogo;
         graphReport.textBoxWebSite.Value = Website;

			// Characters found in cFileInvalid are dropped, not replaced: if '/' were in it,
			// "Weekly_Fridge/1" would become "Weekly_Fridge1". The field is shared, so each call
			// overwrites the name set by the previous one.
			sReportFileName = new string((sReportName + "_" + sensorDesc.sName).Where(c => !cFileInvalid.Contains(c)).ToArray());
			// dtStart and dtEnd are held in UTC and shown in the site's time zone, as is the
			// report date stamp.
			DateTime siteStartDate = TimeZoneInfo.ConvertTimeFromUtc(dtStart, tziSite);
			DateTime siteEndDate = TimeZoneInfo.ConvertTimeFromUtc(dtEnd, tziSite);
			graphReport.textBoxDateStamp.Value = TranslationHelper.Translate("HDReportDate") + ": " + TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tziSite).ToString("dd/MMM/yyyy HH:mm:ss");
			graphReport.textBoxRepPeriod.Value = String.Format(TranslationHelper.Translate("HDReportPeriod") + ": " + TranslationHelper.Translate("PeriodFormat"), siteStartDate.ToString("dd/MMM/yyyy HH:mm:ss"), siteEndDate.ToString("dd/MMM/yyyy HH:mm:ss"));

         // With no site set, the header shows the group label and value in the same text boxes.
         if (String.IsNullOrWhiteSpace(sSite))
         {
            graphReport.textBoxHD_SiteGroup.Value = TranslationHelper.Translate("HDGroup") + ": ";
            graphReport.textBoxSiteGroup.Value = group;
         }
         else
         {
            graphReport.textBoxHD_SiteGroup.Value = TranslationHelper.Translate("HDSite") + ": ";
            graphReport.textBoxSiteGroup.Value = sSite;
         }

         graphReport.textBoxHD_User.Value = TranslationHelper.Translate("HDUserName") + ":";
         graphReport.textBoxUser.Value = sUser;
         graphReport.textBoxSensorName.Value = TranslationHelper.Translate("HDSensor") + ": " + sensorDesc.sName;

			graphReport.textBoxPerfBy.Visible = ShowSignature;
			graphReport.textBoxApprBy.Visible = ShowSignature;
			graphReport.textBoxComment.Visible = ShowSignature;

			// Adds a bold series key heading, 5 cm by 0.5 cm at 1.3 cm by 0.15 cm, to the detail
			// section above the plotted series.
			TextBox tbkey = new TextBox();
			tbkey.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(5.0), Telerik.Reporting.Drawing.Unit.Cm(0.5));
			tbkey.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(1.3), Telerik.Reporting.Drawing.Unit.Cm(0.15));
			tbkey.Value = TranslationHelper.Translate("HDSeriesKey") + ":";
			tbkey.Style.Font.Bold = true;
			graphReport.detail.Items.Add(tbkey);


			// PlotGraph takes a list, so the one sensor is wrapped to draw a single-sensor graph.
			List<SensorDesc> sensorList = new List<SensorDesc>();
			sensorList.Add(sensorDesc);

			PlotGraph(sensorList, ref graphReport, useDefaultParamSettings);

         // Colours picked while plotting are shared base-class state; clearing them lets the next
         // sensor's graph start from the full colour set.
         UsedColours.Clear();

			return graphReport;
      }
      #endregion
   }
}

using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;
using System.Linq;

namespace ZALVERO.ReportInterface
{
    /// <summary>
    /// Class defining the interface to saving and rendering reports.
    /// </summary>
    public abstract class CTelerikReport : CReport
    {
        #region "Protected Fields"

        /// <summary>Takes a report as argument and renders it to PDF.
        /// </summary>
        /// <param name="report">The report to be converted to PDF.</param>
        /// <returns>The rendererd report.</returns>
        protected RenderingResult ExportToPDF(Report report)
        {
            return ExportToType(report, "PDF");
        }

        protected RenderingResult ExportToPDF(ReportBook reportBook)
        {
            return ExportToType(reportBook, "PDF");
        }
        protected RenderingResult ExportToType(Report report, string format)
        {
            InstanceReportSource instanceReportSource = new InstanceReportSource();
            instanceReportSource.ReportDocument = report;

            return ExportToType(instanceReportSource, format);
        }
        #endregion

        #region "Protected Internal Methods"

        protected RenderingResult ExportToType(ReportBook reportBook, string format)
        {
            InstanceReportSource instanceReportSource = new InstanceReportSource();
            instanceReportSource.ReportDocument = reportBook;

            return ExportToType(instanceReportSource, format);
        }

        private RenderingResult ExportToType(InstanceReportSource instanceReportSource, string format)
        {
            try
            {
                // Instantiate a ReportProcessor object.
                ReportProcessor reportProcessor = new ReportProcessor();

                // Specify device information settings.
                System.Collections.Hashtable deviceInfo = new System.Collections.Hashtable();

                // Only the glyphs that are used are embedded, which keeps the PDF smaller.
                deviceInfo.Add("FontEmbedding", "Subset");

                // Render the report.
                return reportProcessor.RenderReport(format, instanceReportSource, deviceInfo);
            }
            catch (OutOfMemoryException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 39001);
                // A null result means rendering failed; the cause is in the event log under id
                // 39001.
                return null;
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry($"Message: {e.Message}\nAn argument exception occured while renderinga report.  This can indicate a lack of resources, this could be caused by having a large number of graphs in a single report.", EventLogEntryType.Error, 39001);
                return null;
            }
        }

        /// <summary>
        /// Method to email a report that has already been exported using the appropriate ExportToPDF method.
        /// </summary>
        /// <param name="renderedReport">The exported report to be emailed.</param>
        /// <returns>Boolean result signalling the success of the email.</returns>
        protected bool EmailReport(RenderingResult renderedReport, string sReportFileName, string sDBConnection, int iReportID)
        {
            // Throws if renderedReport is null, which ExportToType returns when rendering fails.
            return EmailReport(renderedReport.DocumentBytes, sReportFileName, renderedReport.Extension, sDBConnection, iReportID, false);
        }

        /// <summary>
        /// Takes a rendered report as argument and saves it to disk.
        /// </summary>
        /// <param name="renderedReport">The rendered report to be saved.</param>
        /// <returns>Boolean result signalling the success of the saving process.</returns>
        protected bool TelerikSaveReport(RenderingResult renderedReport, string reportName, string userName)
        {
            string sFilePath;
            string fileDir = ReportFileDir();

            if (String.IsNullOrEmpty(fileDir))
                return false;

            // Characters in cFileInvalid are stripped from the user name so it can go into the
            // file name.
            userName = new string(userName.Where(c => !cFileInvalid.Contains(c)).ToArray());

            // Formatting of the string which will be the file path
            if (fileDir.EndsWith(@"\"))
                sFilePath = fileDir;
            else
                sFilePath = fileDir + @"\";

            // The result of this first call is discarded; the line below is the one that changes
            // reportName.
            RemoveIllegalCharacters(reportName);
            reportName = RemoveIllegalCharacters(reportName);
            // File name is report name, UTC time to the minute, "_", user name and extension, e.g.
            // "Daily202401311405_jsmith.pdf". Two saves in the same minute overwrite each other
            // because of FileMode.Create.
            sFilePath += reportName + DateTime.UtcNow.ToString("yyyyMMddHHmm") + "_" + userName.Trim() + "." + renderedReport.Extension;
            
            // Writes the report to disk
            using (FileStream fs = new FileStream(sFilePath, FileMode.Create))
            {
                fs.Write(renderedReport.DocumentBytes, 0, renderedReport.DocumentBytes.Length);
            }

            return true;
        }
        #endregion

        #region "Protected Properties"

        /// <summary>
        /// Sets the top-right hand logo place holder in the report.
        /// </summary>
        protected Bitmap ReportLogo
        {
            get 
            { 
                return ReportInterface.reportImages.selmetra_reports; 
            }
        }

        protected Bitmap ReportFooterLogo
        {
            get 
            {
                return ReportInterface.reportImages.selmetra_tellera_logo___reports; 
            }
        }
        
        protected Bitmap CustomerLogo
        {
            get
            {
                Bitmap bitmap = LoadReportLogo();

                if (bitmap != null)
                {
                    return bitmap;
                }

                // When no customer logo can be loaded a blank 176x42 bitmap is used so the report
                // layout keeps its space.
                return new Bitmap(176, 42);
            }
        }

        private Bitmap LoadReportLogo()
        {
            try
            {
                if (IsCustomerLogoExisting)
                {
                    // The image is copied into a new Bitmap and the source is disposed, so the
                    // file on disk is not left locked.
                    using (FileStream stream = File.OpenRead(CustomerLogoFilePath))
                    using (Image image = Image.FromStream(stream))
                    {
                        return new Bitmap(image);
                    }
                }
            }
            catch (ArgumentException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 39007);
            }
            catch (OutOfMemoryException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, EventLogEntryType.Error, 39007);
            }
            
            // Null means no logo file exists or it could not be read as an image.
            return null;
        }

        private readonly string CustomerLogoFilePath = ServicePaths.DataPaths.AppData + "ReportLogo.png";

        /// <summary>
        /// Returns true if a custom logo has been specified for this system.
        /// </summary>
        protected bool IsCustomerLogoExisting
        {
            get
            {
                return System.IO.File.Exists(CustomerLogoFilePath);
            }
        }

        /// <summary>
        /// Website address to print on the bottom of the report.
        /// </summary>
        protected String Website
        {
            get
            {
                return "www.vendor.example";
            }
        }
        #endregion
    }
}

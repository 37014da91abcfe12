/*
 * Prints alarm text lines over a background frame image that is scaled to fit the page margins.
 * NotificationPrint sets up a PrintDocument for a named printer and draws the lines from its
 * PrintPage handler, one page at a time, until the list runs out. AlarmPrint and TestPrint both
 * start the print job inside their constructors and log argument and invalid-printer errors. After
 * the job ends, TestPrint also reads the printer's queue status into a localized ResultMessage and
 * sets Finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Printing;
using System.IO;
using ServiceLogging;

namespace ZALVERO.AlarmNotificationsHandlerLib
{

    /// <summary>
    /// One line of alarm text together with the font it is drawn in.
    /// </summary>
    public struct LINETEXT
    {
        public string text;
        public Font  font;

        public LINETEXT(string text, Font font )
        {
            this.text = text;
            this.font = font;
        }
    }

    public class NotificationPrint
    {
        private List<LINETEXT> alarmText;
        /// <summary>
        /// Index of the next line to draw. It is kept between PrintPage events, so each new page
        /// resumes where the last one stopped, and nothing resets it.
        /// </summary>
        private int lineCount = 0;
        protected PrintDocument printDocument;

        /// <summary>
        /// Only subscribes the page handler. Printing starts when a derived constructor calls
        /// printDocument.Print().
        /// </summary>
        internal NotificationPrint( List<LINETEXT> alarmText, string printer)
        {
            this.alarmText = alarmText;
            printDocument = new PrintDocument();
            printDocument.PrinterSettings.PrinterName = printer;
            printDocument.PrintPage += new PrintPageEventHandler(DocPrintPage);
        }

        private void DocPrintPage(object sender, PrintPageEventArgs ev)
        {
            Image backGround = LoadBackGround();

            // Uses the smaller of the two ratios so the whole image fits inside the margins while
            // keeping its shape. Example: margins 650x900 and image 1300x1500 give ratios 0.5 and
            // 0.6, so the scale is 0.5 and the image is drawn at 650x750, 75 units down from the
            // margin top.
            float scale = 
                Math.Min(
                    (float) ev.MarginBounds.Width / (float) backGround.Width, 
                    (float) ev.MarginBounds.Height / (float)backGround.Height);

            int scaleHeight = (int)(backGround.Height * scale);
            int scaleWidth =  (int)(backGround.Width * scale);
            int leftMargin = ev.MarginBounds.Left + ( ev.MarginBounds.Width - scaleWidth ) / 2 ;
            int topMargin = ev.MarginBounds.Top + ( ev.MarginBounds.Height - scaleHeight ) / 2 ;
            float yPos = 0;

            ev.Graphics.DrawImage(backGround, leftMargin, topMargin, scaleWidth, scaleHeight);

            // Text starts below the top of the image by the margin height divided by 4.5. For a
            // margin height of 900, that is 200.
            yPos = topMargin + ( ev.MarginBounds.Height / 4.5f );
            // Draws at least one line on each page. MeasureString is limited to scaleWidth, so
            // long text wraps to the image width and the measured height covers the wrapped lines.
            while (true)
            {
                string text = alarmText[lineCount].text;
                Font font = alarmText[lineCount].font;
                SizeF size = ev.Graphics.MeasureString(text, font, (int)scaleWidth);
                ev.Graphics.DrawString(text, font, Brushes.Black, new RectangleF(new PointF(leftMargin, yPos), size), new StringFormat());
                yPos += size.Height;
                // Stops when every line is drawn or when y reaches the bottom margin. The line
                // that crosses the bottom is still drawn in full.
                if (++lineCount >= alarmText.Count || yPos >= ev.MarginBounds.Bottom)
                {
                    break;
                }
            }

            // Requests another page while lines remain, which fires this handler again with
            // lineCount where it left off.
            ev.HasMorePages = lineCount < alarmText.Count;
        }

        /// <summary>
        /// Uses the custom frame file if it exists, otherwise the default frame. On the caught
        /// exceptions it logs the error and returns a blank 100x100 bitmap, so the page still
        /// prints its text.
        /// </summary>
        private Image LoadBackGround()
        {
            try
            {
                if (File.Exists(ServicePaths.DataPaths.AppData + "\\SelsiumCustFrame.png"))
                {
                    return Image.FromStream(File.OpenRead(ServicePaths.DataPaths.AppData + "\\SelsiumCustFrame.png"));
                }
                else
                {
                    return Image.FromStream(File.OpenRead(ServicePaths.DataPaths.AppData + "\\SelsiumFrame.png"));
                }
            }
            catch (ArgumentException ae)
            {
                CLogIF.WriteEventLogEntry(ae.Message, System.Diagnostics.EventLogEntryType.Error, 21505);
            }
            catch (FileNotFoundException fnfe)
            {
                CLogIF.WriteEventLogEntry(fnfe.Message, System.Diagnostics.EventLogEntryType.Error, 21505);
            }
            catch (OutOfMemoryException oe)
            {
                CLogIF.WriteEventLogEntry(oe.Message, System.Diagnostics.EventLogEntryType.Error, 21505);
            }

            return new Bitmap(100,100);
        }
    }

    /// <summary>
    /// Starts printing in its constructor. Null-argument and invalid-printer errors are logged and
    /// not rethrown.
    /// </summary>
    class AlarmPrint : NotificationPrint
    {

        internal AlarmPrint( List<LINETEXT> alarmText, string printer) :
            base(alarmText, printer)
        {

            try
            {
                printDocument.Print();
            }
            catch (ArgumentNullException ae)
            {
                CLogIF.WriteEventLogEntry(ae.Message, System.Diagnostics.EventLogEntryType.Error, 25203);
            }
            catch (InvalidPrinterException ipe)
            {
                CLogIF.WriteEventLogEntry(ipe.Message, System.Diagnostics.EventLogEntryType.Error, 25203);
            }
           
        }

    }

    public class TestPrint : NotificationPrint
    {

        private ResourceManager locRM;

        private string printer;
        /// <summary>
        /// Inserted into the localized error messages.
        /// </summary>
        private string product = "Synergy";
    

        public TestPrint( List<LINETEXT> alarmText, string printer)  :
            base( alarmText, printer)
        {
            this.Finished = false;
            locRM = new ResourceManager("ZALVERO.AlarmNotificationsHandlerLib.AlarmNotificationsHandlerStrings", typeof(NotificationPrint).Assembly);
            // Until the job ends or fails, ResultMessage holds the unknown-status string.
            ResultMessage = locRM.GetString("TPUnknown");

            try
            {
                this.printer = printer;
                // EndPrint is subscribed before Print so the status check runs after the job.
                printDocument.EndPrint += new PrintEventHandler(DocEndPrint);
                printDocument.Print();
            }
            catch (ArgumentNullException ae)
            {
                CLogIF.WriteEventLogEntry(ae.Message, System.Diagnostics.EventLogEntryType.Error, 25223);
                // On failure, Finished is set here because DocEndPrint does not report a result.
                ResultMessage = String.Format(locRM.GetString("TPApplicationError"),product);
                this.Finished = true;
            }
            catch (InvalidPrinterException ipe)
            {
                CLogIF.WriteEventLogEntry(ipe.Message, System.Diagnostics.EventLogEntryType.Error, 25223);
                ResultMessage = String.Format(locRM.GetString("TPInvalidPrinter"), product);
                this.Finished = true;
            }
        }

        private void DocEndPrint(object sender, PrintEventArgs ev)
        {
            ResultMessage = PrinterStatus();
            this.Finished = true;
        }

        /// <summary>
        /// A name containing a double backslash is treated as a network path: the server is the
        /// text before the last backslash and the queue is the text after it. For example,
        /// \\srv\laser gives server \\srv and queue laser. The flags are checked in a fixed order
        /// and the first one set wins. TPFinished is returned only when none are set.
        /// </summary>
        public string PrinterStatus()
        {
            PrintQueue pq;
            if (printer.Contains(@"\\"))
            {
                string name = printer.Substring(printer.LastIndexOf(@"\") + 1);
                PrintServer ps = new PrintServer(printer.Remove(printer.LastIndexOf(@"\")));
                pq = ps.GetPrintQueue(name);
            }
            else
            {
                LocalPrintServer lps = new LocalPrintServer();
                pq = lps.GetPrintQueue(printer);
            }

            if (pq.IsPaperJammed)
            {
                return locRM.GetString("TPJammed");
            }

            if (pq.IsDoorOpened)
            {
                return locRM.GetString("TPDoorOpen");
            }

            if (pq.IsOffline)
            {
                return locRM.GetString("TPOffline");
            }

            if (pq.IsNotAvailable)
            {
                return locRM.GetString("TPNotAvailable");
            }

            if (pq.IsOutOfMemory)
            {
                return locRM.GetString("TPOutOfMemory");
            }

            if (pq.IsManualFeedRequired)
            {
                return locRM.GetString("TPManualFeedRequired");
            }

            if (pq.IsOutputBinFull)
            {
                return locRM.GetString("TPOutputBinFull");
            }

            if (pq.HasPaperProblem)
            {
                return locRM.GetString("TPPaperProblem");
            }

            if (pq.IsPaused)
            {
                return locRM.GetString("TPPaused");
            }

            if (pq.IsBusy)
            {
                return locRM.GetString("TPBusy");
            }

            if (pq.IsTonerLow)
            {
                return locRM.GetString("TPTonerLow");
            }

            if (pq.IsInError)
            {
                return locRM.GetString("TPError");
            }

            return locRM.GetString("TPFinished");
        }

        public bool Finished { get; private set; }

        /// <summary>
        /// True only when the status check produced the TPFinished string.
        /// </summary>
        public bool Printed {
            get { return ResultMessage == locRM.GetString("TPFinished"); }
        }

        public bool Result { get; private set; }

        public string ResultMessage { get; private set; }
    }
}

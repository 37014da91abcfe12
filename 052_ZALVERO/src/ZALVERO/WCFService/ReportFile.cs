/*
 * Describes one report file for service clients: its location, name, type, size, and creation time
 * as two strings, one marked UTC.
 */
namespace ZALVERO.WCFService
{
    public class ReportFile
    {
        public string FileDirectory { get; set; }
        public string FileFullPath { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public long FileSize { get; set; }
        public string CreatedOn { get; set; }
        public string CreatedOnUtc { get; set; }
    }
}

namespace TELLERAArchiveService
{
    /// <summary>
    /// One row of RESTORE FILELISTONLY, filled by DbExtensions by column name: the logical file
    /// name and its type ("D" data, "L" log).
    /// </summary>
    internal class RestoreFile
    {
        public string LogicalName { get; set; }
        public string Type { get; set; }
    }
}

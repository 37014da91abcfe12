namespace TELLERAConfig
{
	/// <summary>
	/// This class holds all the information about the database version currently running in this service
	/// </summary>
    public class DBVersion
    {
        public int Major { get; set; }
        public int Minor { get; set; }

        /// <summary>
        /// Set by callers; nothing here derives it from Major and Minor.
        /// </summary>
        public bool NeedsUpgrade {
			get;
			set;
        }
    }
}

namespace Selmetra.Diagnostics
{
    /// <summary>
    /// Fallback names and the path formats that ServiceConfiguration builds on.
    /// </summary>
    internal static class Constants
    {
        public const string DefaultNotFoundApplicationName = "Unknown Application";

        public const string DefaultNotFoundApplicationVersion = "0.0.0.0";

        public const string DefaultNotFoundApplicationCompany = "Unknown Company";

        /// <summary>
        /// {0} the common application data folder, {1} the company, {2} the product; ends with a
        /// separator so file names can be appended directly.
        /// </summary>
        public const string ApplicationDataFormat = "{0}\\{1}\\{2}\\";

        /// <summary>
        /// {0} the application data folder.
        /// </summary>
        public const string SetupPathFormat = "{0}Setup.xml";

        public const string SetupPathInvalidFormat = "Setup file not found: {0}";
    }
}

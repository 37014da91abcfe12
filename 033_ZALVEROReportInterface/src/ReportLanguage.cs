using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Data.SqlClient;
using ZALVERO.WebLogDatabaseTypes;
using ServiceLogging;


namespace ZALVERO.ReportInterface
{
    /// <summary>
    /// A descendant of ResourceManager which exposes a specific language choice to the user.
    /// </summary>
    public class ReportResourceManager : ResourceManager
    {
        CultureInfo Culture;
        private ReportLanguage _ReportLanguage;


        public ReportResourceManager(string reportStrings, Assembly assembly)
            : base(reportStrings, assembly)
        {
            // Setting the property instead of the field also builds the culture; Culture would
            // otherwise stay null until the language changes.
            ReportLanguage = ReportLanguage.enGB;
        }

        /// <summary>
        /// Only Culture is set here, so ReportLanguage keeps its default value and does not match
        /// this culture.
        /// </summary>
        public ReportResourceManager(string reportStrings, Assembly assembly, CultureInfo culture) : base(reportStrings, assembly)
        {
            Culture = culture;
        }

        public ReportResourceManager(string reportStrings, Assembly assembly, string culture) : this(reportStrings, assembly, new CultureInfo(culture))
        {
        }

        /// <summary>
        /// Constructor that takes a report language.
        /// </summary>
        /// <param name="reportStrings">The away the report strings are contained within the executing assembly.</param>
        /// <param name="assembly">The assembly we are loading the string from.</param>
        /// <param name="culture">The language we are expecting to limit output strings to.</param>
        public ReportResourceManager(string reportStrings, Assembly assembly, ReportLanguage culture)
            : base(reportStrings, assembly)
        {
            ReportLanguage = culture;
        }

        /// <summary>
        /// Field to return or set the report language.
        /// </summary>
        public ReportLanguage ReportLanguage
        {
            get
            {
                return _ReportLanguage;
            }
            set
            {
                // Assigning the current value does nothing, so a culture set directly through a
                // constructor is not replaced by the same language.
                if (_ReportLanguage == value)
                {
                    return;
                }

                _ReportLanguage = value;

                // Culture follows the language, e.g. ptBR gives "pt-BR", and GetString looks
                // strings up in it.
                Culture = new CultureInfo(_ReportLanguage.ReportLangugageToString());
            }
        }

        public Assembly AssemblyDetails
        {
            get
            {
                return base.MainAssembly;
            }
        }

        /// <summary>
        /// Gets the string respective to the language currently selected within ReportLanguage.
        /// </summary>
        /// <param name="name">Description of string being requested.</param>
        public override string GetString(string name)
        {
            // Uses the chosen culture instead of the thread's UI culture; a null Culture falls
            // back to the current UI culture.
            return base.GetString(name, Culture);
        }
    }
    public static class ReportSettingsData
    {
        /// <summary>
        /// Takes a database connection string and returns the language stored in the global report settings.
        /// </summary>
        /// <param name="dbConnection">The database connection string.</param>
        /// <returns>The language currently stored in the settings.</returns>
        public static ReportLanguage GetLanguage(string dbConnection)
        {
            // Only the newest row with settingType 1 is read; with no row the language stays enGB.
            string query = "SELECT TOP 1 setting FROM reportSettingsGlobal WHERE settingType = 1 ORDER BY id DESC;";

            ReportLanguage lang = ReportLanguage.enGB;

            try
            {
                using (SqlConnection connection = new SqlConnection(dbConnection))
                {
                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        connection.Open();

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The stored integer is cast straight to the enum; an unknown
                                // value later maps to "en-GB" in ReportLangugageToString.
                                lang = (ReportLanguage)reader.GetInt32(0);
                            }
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                CLogIF.WriteEventLogEntry(e.Message, System.Diagnostics.EventLogEntryType.Error, 45006);
                // A database error falls back to English instead of failing the report.
                return ReportLanguage.enGB;
            }

            return lang;
        }
    }

    /// <summary>
    /// Simple Static descendents of other types to add analagous methods.
    /// </summary>
    public static class EnumTypeExpression
    {
        /// <summary>
        /// Converts a ReportLanguage into a string representation of the language.
        /// </summary>
        /// <param name="lang">The ReportLanguage we are converting.</param>
        /// <returns>The string respective to the ReportLanguage.</returns>
        public static String ReportLangugageToString(this ReportLanguage lang)
        {
            switch(lang)
            {
                case ReportLanguage.enGB: return "en-GB";
                case ReportLanguage.csCZ: return "cs-Cz";
                case ReportLanguage.de: return "de";
                case ReportLanguage.es: return "es";
                case ReportLanguage.fr: return "fr";
                case ReportLanguage.it: return "it";
                case ReportLanguage.jaJP: return "ja-JP";
                case ReportLanguage.ptBR: return "pt-BR";
                case ReportLanguage.zhHant: return "zh-Hant";
                // Any language without a case is shown in English.
                default: return "en-GB";
            }
        }
    }

}

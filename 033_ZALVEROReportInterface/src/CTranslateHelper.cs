using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace ZALVERO.ReportInterface
{
    /// <summary>
    /// Holds translation resources grouped by assembly, then by resource base name, all kept in one
    /// report language. Lookups search these registered resources before the built-in report
    /// interface strings.
    /// </summary>
    public class CTranslateHelper
    {
        #region <Constructor and Properties>

        private ReportLanguage _TranslationLanguage;
        // Specific strings to append e.g. 'Humidity', since the report template is translated we then don't need to export another file.
        private ReportResourceManager _ReportInterfaceTranslations;

        public CTranslateHelper() : this(ReportLanguage.enGB)
        {
        }

        public ReportLanguage Language { get { return _TranslationLanguage; } }

        /// <summary>
        /// Keyed by assembly first so the same base name can be registered from different
        /// assemblies. Within one assembly the first resource registered under a base name is kept
        /// and later ones are ignored.
        /// </summary>
        Dictionary<Assembly, Dictionary<string, ReportResourceManager>> _TranslationDictionary =
            new Dictionary<Assembly, Dictionary<string, ReportResourceManager>>();
        
        public CTranslateHelper(ReportLanguage translationLanguage)
        {
            // SetLanguage also builds the built-in interface resource, so every constructor leaves
            // that resource created and set to the chosen language.
            SetLanguage(translationLanguage);
        }

        /// <summary>
        /// Creates a translation helper which you can call to get string resources from.
        /// </summary>
        /// <param name="translationLanguage">The language to translate resources for.</param>
        /// <param name="translationResource">The translation resource to translate from.</param>
        public CTranslateHelper(ReportLanguage translationLanguage, ReportResourceManager translationResource)
            : this(translationLanguage)
        {
            SetTranslationResource(translationResource);
        }

        /// <summary>
        /// Creates a translation helper which you can call to get string resources from.
        /// </summary>
        /// <param name="translationLanguage">The language to translate resources for.</param>
        /// <param name="assembly">The assembly containing the resources.</param>
        /// <param name="translationFileName">The translation resource to translate from.</param>
        public CTranslateHelper(ReportLanguage translationLanguage, System.Reflection.Assembly assembly, params string[] translationFileName)
            : this(translationLanguage)
        {
            SetTranslationResource(assembly, translationFileName);
        }

        /// <summary>
        /// Built on first use from the ReportInterfaceStrings resource in the assembly that
        /// declares CReport.
        /// </summary>
        ReportResourceManager ReportInterfaceTranslations
        {
            get
            {
                if (_ReportInterfaceTranslations == null)
                {
                    _ReportInterfaceTranslations = 
                        new ReportResourceManager("ZALVERO.ReportInterface.ReportInterfaceStrings", 
                                                    typeof(CReport).Assembly, _TranslationLanguage);
                }
                return _ReportInterfaceTranslations;
            }
        }
        #endregion

        #region <Methods>

        /// <summary>
        /// Sets the translation resource for the supplied type.
        /// Used to store the translation resource so that repeated calls can pull strings from the specified resource.
        /// </summary>
        /// <param name="type">The type to set the translation resources to.</param>
        /// <param name="translationFileNames">The translation resource files to translate from.</param>
        public void SetTranslationResource(System.Type type, params string[] translationFileNames)
        {
            SetTranslationResource(type.Assembly, translationFileNames);
        }

        /// <summary>
        /// Sets the translation resource for the supplied type.
        /// Used to store the translation resource so that repeated calls can pull strings from the specified resource.
        /// </summary>
        /// <param name="assembly">The assembly where this call was made.</param>
        /// <param name="translationFileNames">The translation resource files to translate from.</param>
        public void SetTranslationResource(System.Reflection.Assembly assembly, params string[] translationFileNames)
        {
            // A null array registers nothing and does not even create an entry for the assembly.
            if (translationFileNames == null)
            {
                return;
            }
            Dictionary<string, ReportResourceManager> fromAssembly;
            if (!_TranslationDictionary.TryGetValue(assembly, out fromAssembly))
            {
                fromAssembly = new Dictionary<string, ReportResourceManager>();
                _TranslationDictionary.Add(assembly, fromAssembly);
            }


            // Null or empty names are skipped, and names already registered for this assembly are
            // left unchanged. For ("A", "", "A") only one resource, "A", is created.
            foreach (string translationFileName in translationFileNames.Where(f => !string.IsNullOrEmpty(f)).ToArray())
            {
                if (!fromAssembly.ContainsKey(translationFileName))
                {
                    fromAssembly.Add(translationFileName, new ReportResourceManager(translationFileName, assembly, _TranslationLanguage));
                }
            }
        }

        /// <summary>
        /// Sets the translation resource for the supplied object.
        /// Used to store the translation resource so that repeated calls can pull strings from the specified resource.
        /// </summary>
        /// <param name="translationResource">The translation resource file to translate from.</param>
        public void SetTranslationResource(ReportResourceManager translationResource)
        {
            if (translationResource == null)
            {
                return;
            }
            Dictionary<string, ReportResourceManager> fromAssembly;
            // Grouped by the resource's own AssemblyDetails, not by the caller's assembly.
            if (!_TranslationDictionary.TryGetValue(translationResource.AssemblyDetails, out fromAssembly))
            {
                fromAssembly = new Dictionary<string,ReportResourceManager>();
                _TranslationDictionary.Add(translationResource.AssemblyDetails, fromAssembly);
            }

            // An already registered base name wins, and the supplied resource is then neither
            // stored nor switched to this helper's language.
            if (fromAssembly.ContainsKey(translationResource.BaseName))
                return;

            // Forced to this helper's language so every stored resource answers in the same
            // language.
            translationResource.ReportLanguage = _TranslationLanguage;
            fromAssembly.Add(translationResource.BaseName, translationResource);
        }

        /// <summary>
        /// Gets the Translation resource for the given assembly and file name combination.
        /// </summary>
        /// <param name="type">Type of the assembly the class is declared within.</param>
        /// <param name="translationFileName">Base name of the file to retrieve.</param>
        /// <returns>A translation resource object.</returns>
        public ReportResourceManager GetTranslationResource(System.Type type, string translationFileName)
        {
            Dictionary<string, ReportResourceManager> fromAssembly;
            ReportResourceManager translationResource;
            // Returns null both when the assembly has no entries and when the base name is not
            // registered for it.
            if ((!_TranslationDictionary.TryGetValue(type.Assembly, out fromAssembly))
                || (!fromAssembly.TryGetValue(translationFileName, out translationResource)))
            {
                return null;
            }
            return translationResource;
        }

        /// <summary>
        /// Sets the language of all the translation resources within the dictionary, which will affect what is returned by the strings.
        /// </summary>
        /// <param name="language">The language to set the translation resources.</param>
        public void SetLanguage(ReportLanguage language)
        {
            _TranslationLanguage = language;
            // Every registered resource is switched too, so later Translate calls follow the new
            // language whatever language the resources had before.
            IEnumerable<ReportResourceManager> converted = _TranslationDictionary.Values.SelectMany(r => r.Values);
            SetLanguage(converted, language);
            ReportInterfaceTranslations.ReportLanguage = language;
        }
        void SetLanguage(IEnumerable<ReportResourceManager> resources, ReportLanguage language)
        {
            // All() is used only to visit each item. The lambda must keep returning true, because
            // a false would stop the walk early and leave later resources in the old language.
            resources.All(r => {
                r.ReportLanguage = language;
                return true;
                });

        }
        /// <summary>
        /// Maps sensor unit names to resource keys. Matching is exact and case-sensitive. Null,
        /// empty or whitespace input comes back unchanged, and any other unlisted name gives the
        /// "Unknown" string.
        /// </summary>
        public string TranslateUnitType(string unitType)
        {
            if (string.IsNullOrWhiteSpace(unitType))
                return unitType;

            switch (unitType)
            {
                case "Absolute Humidity":
                    return ReportInterfaceTranslations.GetString("AbsoluteHumidity");
                case "CO2":
                    return ReportInterfaceTranslations.GetString("CO2");
                case "Cumulative Pulse":
                    return ReportInterfaceTranslations.GetString("CumulativePulse");
                case "Current":
                    return ReportInterfaceTranslations.GetString("Current");
                case "Dew Point Margin":
                    return ReportInterfaceTranslations.GetString("DewPointMargin");
                case "Differential Pressure":
                    return ReportInterfaceTranslations.GetString("DifferentialPressure");
                case "Digital":
                    return ReportInterfaceTranslations.GetString("Digital");
                case "Door":
                    return ReportInterfaceTranslations.GetString("Door");
                case "Flood":
                    return ReportInterfaceTranslations.GetString("Flood");
                case "Humidity":
                    return ReportInterfaceTranslations.GetString("Humidity");
                case "Light":
                    return ReportInterfaceTranslations.GetString("Light");
                case "Linear":
                    return ReportInterfaceTranslations.GetString("Linear");
                case "Milliampere":
                    return ReportInterfaceTranslations.GetString("Milliampere");
                case "Pressure":
                    return ReportInterfaceTranslations.GetString("Pressure");
                case "Pulse Count":
                    return ReportInterfaceTranslations.GetString("PulseCount");
                case "RotronicsLinearTemperature":
                    return ReportInterfaceTranslations.GetString("RotronicsLinearTemperature");
                case "Sound":
                    return ReportInterfaceTranslations.GetString("Sound");
                case "Temperature":
                    return ReportInterfaceTranslations.GetString("Temperature");
                case "UV":
                    return ReportInterfaceTranslations.GetString("UV");
                case "Voltage":
                    return ReportInterfaceTranslations.GetString("Voltage");
                default:
                    return ReportInterfaceTranslations.GetString("Unknown");
            }
        }

        public string Translate(string key)
        {
            try
            {
                // Resources are tried in dictionary order, and the first non-null result wins. A
                // key present in several resources can therefore come from any one of them.
                string translation = _TranslationDictionary.Values.SelectMany(r => r.Values.Select(k => k.GetString(key)))
                                                        .FirstOrDefault(t => t != null);
                // Falls back to the built-in interface strings only when no registered resource
                // returns a value.
                return translation ?? ReportInterfaceTranslations.GetString(key);
                                                
            }
            catch (Exception ex)
            {
                // Any failure, including a missing resource, is rethrown as a general exception
                // with the cause kept as InnerException.
                throw CreateTranslationException(ex);
            }
        }

        public string Translate(string key, ReportLanguage language)
        {
            // Looks up the culture for this call only and leaves the helper's own language
            // unchanged.
            return Translate(key, new System.Globalization.CultureInfo(EnumTypeExpression.ReportLangugageToString(language)));
        }

        public string Translate(string key, CultureInfo ci)
        {
            try
            {
                string translation = _TranslationDictionary.Values.SelectMany(r => r.Values.Select(k => k.GetString(key, ci)))
                                                        .FirstOrDefault(t => t != null);
                return translation ?? ReportInterfaceTranslations.GetString(key, ci);
                                                
            }
            catch (Exception ex)
            {
                throw CreateTranslationException(ex);
            }
        }

        private Exception CreateTranslationException(Exception ex)
        {
            return new Exception("Could not find any resources appropriate for the specified assembly and baseName. "
                    + "Verify that the function 'SetTranslationResource' parameters do not include this.GetType(), which in some cases would provide the wrong assembly. "
                    + "For the original Exception, see the InnerException.", ex);
        }
        #endregion
    }
}

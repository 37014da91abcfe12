/*
 * Reads application identity from assembly attributes and uses it to find and read an XML setup
 * file under the all-users application data folder. Name and company come from the first
 * AssemblyProductAttribute and AssemblyCompanyAttribute of the assembly given to SpecifyAssembly,
 * or of the entry assembly if none was given. The version comes from that assembly's name, and
 * each value falls back to a Constants default when it is missing or empty. The path properties
 * recompute on every access, and each GetXmlAttribute or GetXmlContent call reopens the file. That
 * call walks a separator-delimited element path and converts the last element's text or attribute
 * to the requested type.
 */
namespace Selmetra.Diagnostics
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Xml;

    public class ServiceConfiguration
    {
        private static ServiceConfiguration s_instance;
        /// <summary>
        /// Assembly whose attributes and version are reported. When null, lookups use
        /// Assembly.GetEntryAssembly(), which can itself be null, and then the fallback constants
        /// apply.
        /// </summary>
        private static Assembly s_specifiedAssembly;

        private static ServiceConfiguration Instance
        {
            get
            {
                return s_instance;
            }

            set
            {
                s_instance = value;
            }
        }

        public static string ApplicationName
        {
            get
            {
                string name = GetProductName();
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }

                return Constants.DefaultNotFoundApplicationName;
            }
        }

        public static string ApplicationVersion
        {
            get
            {
                string version = GetProductVersion();
                if (!string.IsNullOrEmpty(version))
                {
                    return version;
                }

                return Constants.DefaultNotFoundApplicationVersion;
            }
        }

        public static string ApplicationCompany
        {
            get
            {
                string company = GetProductCompany();
                if (!string.IsNullOrEmpty(company))
                {
                    return company;
                }

                return Constants.DefaultNotFoundApplicationCompany;
            }
        }

        public static string ApplicationData
        {
            get
            {
                // Company and name are inserted through Constants.ApplicationDataFormat, so a
                // missing attribute puts its fallback constant into the path.
                var path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var company = ApplicationCompany;
                var name = ApplicationName;
                return string.Format(Constants.ApplicationDataFormat, path, company, name);
            }
        }

        public static string SetupXmlPath
        {
            get
            {
                // This is recomputed on every read, so calling SpecifyAssembly later makes it
                // point to a different setup file.
                return string.Format(Constants.SetupPathFormat, ApplicationData);
            }
        }

        public static bool GetXmlContent<TContentType>(string nodePath, out TContentType value)
        {
            // A null attribute name makes GetXmlAttribute read the element's own text instead of
            // an attribute.
            return GetXmlAttribute(nodePath, null, out value);
        }

        public static bool GetXmlAttribute<TContentType>(string nodePath, string attributeName, out TContentType value)
        {
            var returnValue = false;
            // value is set to the default first, so the out parameter holds default(TContentType)
            // on every failure path.
            value = default(TContentType);

            try
            {
                // '/', '\\' and ':' all act as separators and empty segments are dropped, so
                // "/Setup//Port" and "Setup:Port" both give ["Setup", "Port"].
                var nodes = nodePath.Split(new[] { '/', '\\', ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (File.Exists(SetupXmlPath))
                {
                    using (var xReader = XmlReader.Create(SetupXmlPath))
                    {
                        string outerName = string.Empty;
                        for (int index = 0; index < nodes.Length; index++)
                        {
                            outerName = nodes[index];
                            // ReadToFollowing searches forward for the next element with this name
                            // anywhere later in the document, not only among children. If a
                            // segment is not found, the reader ends at end of file, every later
                            // search fails, and false is returned.
                            if (xReader.ReadToFollowing(outerName))
                            {
                                // Only the last segment is read; earlier segments just move the
                                // reader forward.
                                if (index == nodes.Length - 1)
                                {
                                    if (attributeName != null)
                                    {
                                        if (xReader.MoveToAttribute(attributeName))
                                        {
                                            // The attribute text is converted with a null
                                            // namespace resolver. Conversion errors reach the
                                            // caller, because only FileNotFoundException is
                                            // caught.
                                            value = (TContentType)xReader.ReadContentAs(typeof(TContentType), null);
                                            returnValue = true;
                                        }
                                    }
                                    else
                                    {
                                        // ReadElementContentAs expects an element with only text
                                        // content and converts that text.
                                        value = (TContentType)xReader.ReadElementContentAs(typeof(TContentType), null);
                                        returnValue = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A missing setup file is logged as an error instead of thrown, and the method
                    // returns false.
                    SelmetraDiagnostics.Write(string.Format(Constants.SetupPathInvalidFormat, SetupXmlPath), false, System.Diagnostics.EventLogEntryType.Error);
                }
            }
            catch (FileNotFoundException)
            {
                // This handles the file disappearing between the File.Exists check and
                // XmlReader.Create.
                SelmetraDiagnostics.Write(string.Format(Constants.SetupPathInvalidFormat, SetupXmlPath), false, System.Diagnostics.EventLogEntryType.Error);
            }

            return returnValue;
        }

        public static void SpecifyAssembly(Assembly assembly)
        {
            // Affects only later lookups, because every property reads this field again.
            s_specifiedAssembly = assembly;
        }

        private static string GetProductName() 
        { 
            var attr = GetProperty<AssemblyProductAttribute>();
            if (attr != null)
            {
                return attr.Product;
            }

            return null;
        }

        private static string GetProductCompany()
        {
            var attr = GetProperty<AssemblyCompanyAttribute>();
            if (attr != null)
            {
                return attr.Company;
            }

            return null;
        }

        private static string GetProductVersion()
        {
            // Uses the same assembly choice as GetProperty. A missing assembly or version returns
            // null, so ApplicationVersion falls back to its constant.
            var asm = s_specifiedAssembly ?? Assembly.GetEntryAssembly();
            if (asm != null && asm.GetName().Version != null)
            {
                return asm.GetName().Version.ToString();
            }

            return null;
        }

        private static T GetProperty<T>()
        {
            Assembly asm = null;
            if (s_specifiedAssembly != null)
            {
                asm = s_specifiedAssembly;
            }
            else
            {
                asm = Assembly.GetEntryAssembly();
            }

            if (asm != null)
            {
                // Only the first matching attribute is used. If none is found, default(T) is
                // returned, which is null for these attribute classes.
                var attributes = asm.GetCustomAttributes(typeof(T), false);
                if (attributes.Length > 0)
                {
                    return (T)attributes[0];
                }
            }

            return default(T);
        }
    }
}

namespace TELLERA.MobileApp.WebAccess.Resource {
    using System;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Paths of the middleware web API, relative to its base address (Urls.resx).
    /// </summary>
    internal class Urls {

        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("TELLERA.MobileApp.WebAccess.Resource.Urls", typeof(Urls).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        ///   Looks up a localized string similar to /systems (The systems collection.)
        /// </summary>
        internal static string SystemEndpoint {
            get {
                return ResourceManager.GetString("SystemEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /systems/{0}/users ({0} = system id.)
        /// </summary>
        internal static string UserEndpoint {
            get {
                return ResourceManager.GetString("UserEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /systems/{0}/sites ({0} = system id.)
        /// </summary>
        internal static string SiteEndpoint {
            get {
                return ResourceManager.GetString("SiteEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /sites/{0}/sites ({0} = parent site id.)
        /// </summary>
        internal static string SubSiteEndpoint {
            get {
                return ResourceManager.GetString("SubSiteEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /sites/{0}/zones ({0} = site id.)
        /// </summary>
        internal static string ZoneEndpoint {
            get {
                return ResourceManager.GetString("ZoneEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /systems/{0}/sensors ({0} = system id.)
        /// </summary>
        internal static string SensorEndpoint {
            get {
                return ResourceManager.GetString("SensorEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /systems/{0}/groups ({0} = system id.)
        /// </summary>
        internal static string GroupEndpoint {
            get {
                return ResourceManager.GetString("GroupEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /groups/{0}/sensors/{1} ({0} = group id, {1} = sensor id.)
        /// </summary>
        internal static string GroupSensorEndpoint {
            get {
                return ResourceManager.GetString("GroupSensorEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /zones/{0}/sensors/{1} ({0} = zone id, {1} = sensor id.)
        /// </summary>
        internal static string ZoneSensorEndpoint {
            get {
                return ResourceManager.GetString("ZoneSensorEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /permissions (The permissions list.)
        /// </summary>
        internal static string PermissionEndpoint {
            get {
                return ResourceManager.GetString("PermissionEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to /entity/ (Followed by an entity id.)
        /// </summary>
        internal static string EntityPermissionEndpoint {
            get {
                return ResourceManager.GetString("EntityPermissionEndpoint", Culture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to / (Separates a collection from an item key.)
        /// </summary>
        internal static string UrlFormat {
            get {
                return ResourceManager.GetString("UrlFormat", Culture);
            }
        }
    }
}

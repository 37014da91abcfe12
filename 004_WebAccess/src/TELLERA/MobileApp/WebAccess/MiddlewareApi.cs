using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Globalization;
using Selmetra.Diagnostics;


namespace TELLERA.MobileApp.WebAccess
{
    /// <summary>
    /// Define method list calling middleware api.
    /// </summary>
    public class MiddlewareApi : IMiddlewareApi
    {
        /// <summary>
        /// Get and set identifier of software.
        /// </summary>
        public string SystemId { get; private set; }

        /// <summary>
        /// Get or set the time zone id used where a sensor has none; this machine's own zone
        /// unless set.
        /// </summary>
        public string TimeZone { get; set; } = TimeZoneInfo.Local.Id;

        /// <summary>
        /// Get or set url of middleware web api.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Get or set IHttpRest interface to undertake http request execute.
        /// </summary>
        private IHttpRest HttpRest { get; set; }

        /// <summary>
        /// Get system endpoint of middleware web api.
        /// </summary>
        public string SystemEndpoint
        {
            get
            {
                // Every endpoint is Url followed by a path from the resource file; several of
                // these paths are format strings filled in later.
                return Url + Resource.Urls.SystemEndpoint;
            }
        }

        /// <summary>
        /// Get user endpoint of middleware web api.
        /// </summary>
        public string UserEndpoint
        {
            get
            {
                return Url + Resource.Urls.UserEndpoint;
            }
        }

        /// <summary>
        /// Get site endpoint of middleware web api.
        /// </summary>
        public string SiteEndpoint
        {
            get
            {
                return Url + Resource.Urls.SiteEndpoint;
            }
        }

        /// <summary>
        /// Get sub site endpoint of middleware web api.
        /// </summary>
        public string SubSiteEndpoint
        {
            get
            {
                return Url + Resource.Urls.SubSiteEndpoint;
            }
        }

        /// <summary>
        /// Get zone endpoint of middleware web api.
        /// </summary>
        public string ZoneEndpoint
        {
            get
            {
                return Url + Resource.Urls.ZoneEndpoint;
            }
        }

        /// <summary>
        /// Get sensor endpoint of middleware web api.
        /// </summary>
        public string SensorEndpoint
        {
            get
            {
                return Url + Resource.Urls.SensorEndpoint;
            }
        }

        /// <summary>
        /// Get group endpoint of middleware web api.
        /// </summary>
        public string GroupEndPoint
        {
            get
            {
                return Url + Resource.Urls.GroupEndpoint;
            }
        }

        /// <summary>
        /// Get group sensor endpoint of middleware web api.
        /// </summary>
        public string GroupSensorEndpoint
        {
            get
            {
                return Url + Resource.Urls.GroupSensorEndpoint;
            }
        }

        /// <summary>
        /// Get zone sensor endpoint of middleware web api.
        /// </summary>
        public string ZoneSensorEndpoint
        {
            get
            {
                return Url + Resource.Urls.ZoneSensorEndpoint;
            }
        }

        /// <summary>
        /// Get permission endpoint of middleware web api.
        /// </summary>
        public string PermissionEndpoint
        {
            get
            {
                return Url + Resource.Urls.PermissionEndpoint;
            }
        }

        /// <summary>
        /// Create a instance of MiddlewareApi class.
        /// </summary>
        /// <param name="systemId">Identifier of software.</param>
        /// <param name="url">Url of middleware web api.</param>
        /// <param name="httpRest">A implement instance of IHttpRest interface.</param>
        public MiddlewareApi(string systemId, string url, IHttpRest httpRest)
        {
            this.HttpRest = httpRest;
            this.SystemId = systemId;
            // Trailing spaces and slashes are trimmed so that appending the endpoint paths, which
            // are added by plain concatenation, does not give a doubled separator. A null url
            // throws here.
            this.Url = url.TrimEnd(' ', '/', '\\');
        }

        /// <summary>
        /// Call middleware web api to create specified entity.
        /// </summary>
        /// <typeparam name="T">Entity type.</typeparam>
        /// <param name="content">Entity content is created.</param>
        /// <returns>Rest result conatins created entity.</returns>
        public async Task<RestResult<T>> Create<T>(T content) where T : class
        {
            return await HttpRest.Post<T>(GetResource(MiddlewareAction.Create, content), content);
        }

        /// <summary>
        /// Call middleware web api to update specified entity.
        /// </summary>
        /// <typeparam name="T">Entity type.</typeparam>
        /// <param name="content">Entity content is updated.</param>
        /// <returns>Rest result conatins updated entity.</returns>
        public async Task<RestResult<T>> Update<T>(T content) where T : class
        {
            return await HttpRest.Patch<T>(GetResource(MiddlewareAction.Update, content), content);
        }

        /// <summary>
        /// Call middleware web api to delete specified entity.
        /// </summary>
        /// <typeparam name="T">Entity type.</typeparam>
        /// <param name="content">Entity content is deleted.</param>
        /// <returns>Result of deleting.</returns>
        public async Task<bool> Delete<T>(T content) where T : class
        {
            // A null response counts as a failed delete rather than throwing.
            return (await HttpRest.Delete<T>(GetResource(MiddlewareAction.Delete, content)))?.Success ?? false;
        }

        /// <summary>
        /// Call middleware web api to delete specified entity with special path.
        /// </summary>
        /// <typeparam name="T">Entity type.</typeparam>
        /// <param name="path">Url path containing the delete entity.</param>
        /// <returns>Result of deleting.</returns>
        public async Task<bool> Delete<T>(string path) where T : class
        {
            return (await HttpRest.Delete<T>(path))?.Success ?? false;
        }

        /// <summary>
        /// Call middleware web api to get list of entities with special path.
        /// </summary>
        /// <typeparam name="T">Entity type.</typeparam>
        /// <param name="path">Url path to get list.</param>
        /// <returns>List of get result.</returns>
        public async Task<RestResult<IEnumerable<T>>> GetList<T>(string path) where T : class
        {
            return await HttpRest.Get<IEnumerable<T>>(path);
        }

        /// <summary>
        /// Call middleware web api to get entity.
        /// </summary>
        /// <typeparam name="T">Entity type.</typeparam>
        /// <param name="content">Entity content is get.</param>
        /// <returns>Entity result contains.</returns>
        public async Task<RestResult<T>> Get<T>(T content) where T : class
        {
            return await HttpRest.Get<T>(GetResource(MiddlewareAction.Get, content));
        }

        /// <summary>
        /// Call middleware web api to add application permissions.
        /// </summary>
        /// <param name="appPermissions">Application permissions is added.</param>
        /// <returns>Result of permission adding.</returns>
        public async Task<bool> AddPermissions(IEnumerable<AppPermission> appPermissions)
        {
            var result = await HttpRest.Post<Object, IEnumerable<AppPermission>>(PermissionEndpoint, appPermissions);
            return result?.Success ?? false;
        }

        /// <summary>
        /// Call middleware web api to delete application permissions.
        /// </summary>
        /// <param name="appPermissions">Application permissions is deleted.</param>
        /// <returns>Result of permission deleting.</returns>
        public async Task<bool> DeletePermissions(IEnumerable<AppPermission> appPermissions)
        {
            // An empty or null list returns true without calling the server. Count() walks the
            // sequence, so a lazy sequence is enumerated here and again when it is sent.
            if(appPermissions != null && appPermissions.Count() > 0)
            {
                var result = await HttpRest.Delete<IEnumerable<AppPermission>>(PermissionEndpoint, appPermissions);
                return result?.Success ?? false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Call middleware web api to delete entity application permissions.
        /// </summary>
        /// <param name="entityId">Entity identifier.</param>
        /// <returns>Result of permission deleting.</returns>
        public async Task<bool> DeleteEntityPermissions(string entityId)
        {
            // The address is the permission endpoint, then the entity path segment, then entityId
            // appended as given, with no escaping.
            var getResult = await HttpRest.Get<IEnumerable<AppPermission>>(PermissionEndpoint + Resource.Urls.EntityPermissionEndpoint + entityId);
            // The result is read without a null check, unlike the other calls that use ?. on the
            // response.
            if(getResult.Success)
            {
                // Copied to a list so the sequence from the response is enumerated once before
                // DeletePermissions counts and sends it.
                List<AppPermission> appPermissions = getResult.Content.ToList();
                return await DeletePermissions(appPermissions);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Call middleware web api to update application permissions.
        /// </summary>
        /// <param name="systemPermissions">Application permissions is updated.</param>
        /// <returns>Result of permission updating.</returns>
        public async Task<bool> UpdatePermissions(IEnumerable<AppPermission> systemPermissions)
        {
            // The current permissions are read in full first; if that read fails nothing is added
            // or removed and false is returned.
            var getResult = await HttpRest.Get<List<AppPermission>>(PermissionEndpoint);
            if(getResult.Success)
            {
                // A successful read with null content is treated as an empty server list, so every
                // wanted permission is then added.
                return await DiffPermissions(systemPermissions, getResult.Content ?? new List<AppPermission>());
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compare different of two sequences of application permissions,then call middleware api to add different permissions and delete unused permissions.
        /// </summary>
        /// <param name="x">A sequence of application permissions.</param>
        /// <param name="y">A sequence of application permissions.</param>
        /// <returns>Result of permissions handling.</returns>
        private async Task<bool> DiffPermissions(IEnumerable<AppPermission> x, IEnumerable<AppPermission> y)
        {
            bool addResult, deleteResult;
            AppPermissionComparer comparer = new AppPermissionComparer();
            // Both differences use AppPermissionComparer, so equality here is whatever that
            // comparer defines, not reference equality; x holds the wanted permissions and y those
            // the server already has.
            List<AppPermission> addValues =x.Except(y, comparer).ToList();
            // Permissions on the server but absent from the wanted list are removed, so passing an
            // empty sequence as systemPermissions deletes every permission the server returned.
            List<AppPermission> deleteValues = y.Except(x, comparer).ToList();
            if(addValues.Count > 0)
            {
                // Adding runs before deleting and both always run; a failed add does not stop the
                // delete, and the result is true only when both steps succeed or had nothing to
                // do.
                addResult = await AddPermissions(addValues);
            }
            else
            {
                addResult = true;
            }
            if(deleteValues.Count > 0)
            {
                deleteResult = await DeletePermissions(deleteValues);
            }
            else
            {
                deleteResult = true;
            }
            return addResult && deleteResult;
        }

        /// <summary>
        /// Get url resource of specified action and entity.
        /// </summary>
        /// <typeparam name="T0">Type of middleware entity to operate.</typeparam>
        /// <param name="action">Middleware action.</param>
        /// <param name="content">Request content.</param>
        /// <returns>Url resource call calls middleware api.</returns>
        private string GetResource<T0>(MiddlewareAction action , T0 content = null) where T0 : class
        {
            // The entity is chosen by the short type name of T0, so any T whose name is not a
            // MiddlewareEntity member makes Enum.Parse throw ArgumentException before a request is
            // sent; renaming an entity class breaks its routing.
            MiddlewareEntity entity = (MiddlewareEntity)Enum.Parse(typeof(MiddlewareEntity), typeof(T0).Name);
            switch (entity)
            {
                case MiddlewareEntity.AppSystem:
                    return GetSystemResource(action);
                case MiddlewareEntity.AppUser:
                    return GetUserResource(action, content as AppUser);
                case MiddlewareEntity.AppSite:
                    return GetSiteResource(action, content as AppSite);
                case MiddlewareEntity.AppZone:
                    return GetZoneResource(action, content as AppZone);
                case MiddlewareEntity.AppGroup:
                    return GetGroupResource(action, content as AppGroup);
                case MiddlewareEntity.AppSensor:
                    return GetSensorResource(action, content as AppSensor);
                case MiddlewareEntity.AppGroupSensor:
                    return GetGroupSensorResource(action, content as AppGroupSensor);
                case MiddlewareEntity.AppZoneSensor:
                    return GetZoneSensorResource(action, content as AppZoneSensor);
                case MiddlewareEntity.AppPermission:
                    // Permissions use one fixed address whatever the action, with no item key.
                    return GetPermissionResource();
                default:
                    // Reached only for an enum member with no case above; callers then receive a
                    // null address.
                    return null;
            }
        }

        /// <summary>
        /// Get url resource of specified action andapplication system.
        /// </summary>
        /// <param name="action">Middleware action.</param>
        /// <returns>System url resource call calls middleware api.</returns>
        private string GetSystemResource(MiddlewareAction action)
        {
            // The system itself is keyed by SystemId, so the content passed in is not used to
            // build the address.
            return GetResource(action, SystemEndpoint, SystemId);
        }

        /// <summary>
        /// Get url resource of specified action and user.
        /// </summary>
        /// <param name="action">Middleware action.</param>
        /// <param name="content">User content to operate.</param>
        /// <returns>User url resource call calls middleware api.</returns>
        private string GetUserResource(MiddlewareAction action, AppUser content)
        {
            // The endpoint text is a format string whose first placeholder receives SystemId.
            string formatUrl = string.Format(CultureInfo.InvariantCulture, UserEndpoint, SystemId);
            // The user is addressed by Name rather than an id, escaped so spaces and similar
            // characters fit in the path. Content is dereferenced directly, so a null user throws
            // here.
            return GetResource(action, formatUrl, content.Name != null ? Uri.EscapeUriString(content.Name) : null);
        }

        /// <summary>
        /// Get url resource of specified action and site.
        /// </summary>
        /// <param name="action">Middleware action.</param>
        /// <param name="content">Site content to operate.</param>
        /// <returns>Site url resource call calls middleware api.</returns>
        private string GetSiteResource(MiddlewareAction action, AppSite content)
        {
            string formatUrl = string.Format(CultureInfo.InvariantCulture, SiteEndpoint, SystemId);
            return GetResource(action, formatUrl, content?.Id);
        }

        /// <summary>
        /// Get url resource of specified action and zone.
        /// </summary>
        /// <param name="action">Middleware action.</param>
        /// <param name="content">Zone content to operate.</param>
        /// <returns>Zone url resource call calls middleware api.</returns>
        private string GetZoneResource(MiddlewareAction action, AppZone content)
        {
            // The zone address is built from the zone's SiteId, not SystemId, so zones are nested
            // under their site; content must not be null here.
            string formatUrl = string.Format(CultureInfo.InvariantCulture, ZoneEndpoint, content.SiteId);
            return GetResource(action, formatUrl, content.Id);
        }

        /// <summary>
        /// Get url resource of specified action and group.
        /// </summary>
        /// <param name="action">Middleware action.</param>
        /// <param name="content">Group content to operate.</param>
        /// <returns>Group url resource call calls middleware api.</returns>
        private string GetGroupResource(MiddlewareAction action, AppGroup content)
        {
            string formatUrl = string.Format(CultureInfo.InvariantCulture, GroupEndPoint, SystemId);
            return GetResource(action, formatUrl, content?.Id);
        }

        /// <summary>
        /// Get url resource of specified action and sensor.
        /// </summary>
        /// <param name="action">Middleware action.</param>
        /// <param name="content">Sensor content to operate.</param>
        /// <returns>Sensor url resource call calls middleware api.</returns>
        private string GetSensorResource(MiddlewareAction action, AppSensor content)
        {
            string formatUrl = string.Format(CultureInfo.InvariantCulture, SensorEndpoint, SystemId);
            return GetResource(action, formatUrl, content?.Id);
        }

        /// <summary>
        /// Get url resource of specified action and group sensor.
        /// </summary>
        /// <param name="action">Middleware action.</param>
        /// <param name="content">Group sensor content to operate.</param>
        /// <returns>Group sensor url resource call calls middleware api.</returns>
        private string GetGroupSensorResource(MiddlewareAction action, AppGroupSensor content)
        {
            // Link addresses always carry both ids and never take the action suffix, so Create,
            // Update, Delete and Get all use the same address.
            return string.Format(CultureInfo.InvariantCulture, GroupSensorEndpoint, content?.GroupId, content?.SensorId);
        }

        /// <summary>
        /// Get url resource of specified action and zone sensor.
        /// </summary>
        /// <param name="action">Middleware action.</param>
        /// <param name="content">Zone sensor content to operate.</param>
        /// <returns>Zone sensor url resource call calls middleware api.</returns>
        private string GetZoneSensorResource(MiddlewareAction action, AppZoneSensor content)
        {
            return string.Format(CultureInfo.InvariantCulture, ZoneSensorEndpoint, content?.ZoneId, content?.SensorId);
        }

        /// <summary>
        /// Get url resource of specified action and application permission.
        /// </summary>
        /// <returns>Application permission url resource call calls middleware api.</returns>
        private string GetPermissionResource()
        {
            return PermissionEndpoint;
        }

        /// <summary>
        /// Concat url resource with special action and resource path.
        /// </summary>
        /// <param name="action">Middleware action.</param>
        /// <param name="url">Url path to call middleware api.</param>
        /// <param name="resource">Resource path to call middleware api.</param>
        /// <returns>Url resource call calls middleware api.</returns>
        private string GetResource(MiddlewareAction action, string url, string resource)
        {
            switch (action)
            {
                case MiddlewareAction.Update:
                case MiddlewareAction.Delete:
                case MiddlewareAction.Get:
                    // Update, Delete and Get address one item, so the separator and the item key
                    // are appended; Create posts to the collection address unchanged. A null
                    // resource leaves the address ending in the separator.
                    url += Resource.Urls.UrlFormat + resource;
                    break;
            }
            return url;
        }
    }
}

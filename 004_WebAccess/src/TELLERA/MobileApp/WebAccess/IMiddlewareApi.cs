/*
 * Describes the client used to reach the middleware service: endpoint paths for each entity kind,
 * the system id and a fallback time zone, generic create, read, update and delete calls, and batch
 * permission changes. Create, Update, Get and GetList wrap their reply in a RestResult, while the
 * deletes and permission calls return only a bool.
 */
namespace TELLERA.MobileApp.WebAccess
{
    using System.Collections.Generic;

    public interface IMiddlewareApi
    {
        string SystemEndpoint { get; }

        string UserEndpoint { get; }

        string SiteEndpoint { get; }

        string SubSiteEndpoint { get; }

        string ZoneEndpoint { get; }

        string SensorEndpoint { get; }

        string GroupEndPoint { get; }

        string GroupSensorEndpoint { get; }

        string ZoneSensorEndpoint { get; }

        string PermissionEndpoint { get; }

        string SystemId { get; }

        /// <summary>
        /// Time zone id used for a sensor whose site has none.
        /// </summary>
        string TimeZone { get; }

        System.Threading.Tasks.Task<RestResult<T>> Create<T>(T content) where T : class;

        System.Threading.Tasks.Task<RestResult<T>> Update<T>(T content) where T : class;

        System.Threading.Tasks.Task<bool> Delete<T>(T content) where T : class;

        /// <summary>
        /// Deletes by an explicit path; T appears only in the constraint, so every call must name
        /// it.
        /// </summary>
        System.Threading.Tasks.Task<bool> Delete<T>(string path) where T : class;

        /// <summary>
        /// Lists from a path the caller gives, unlike Get, which takes the entity itself.
        /// </summary>
        System.Threading.Tasks.Task<RestResult<IEnumerable<T>>> GetList<T>(string path) where T : class;

        System.Threading.Tasks.Task<RestResult<T>> Get<T>(T content) where T : class;

        System.Threading.Tasks.Task<bool> UpdatePermissions(IEnumerable<AppPermission> systemPermissions);

        System.Threading.Tasks.Task<bool> AddPermissions(IEnumerable<AppPermission> appPermissions);

        System.Threading.Tasks.Task<bool> DeletePermissions(IEnumerable<AppPermission> appPermissions);

        System.Threading.Tasks.Task<bool> DeleteEntityPermissions(string entityId);
    }
}

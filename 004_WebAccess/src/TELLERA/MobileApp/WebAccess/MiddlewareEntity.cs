namespace TELLERA.MobileApp.WebAccess
{
    /// <summary>
    /// Kinds of entity the middleware exposes; each is an app-side type.
    /// </summary>
    public enum MiddlewareEntity
    {
        AppSystem,
        AppSite,
        AppGroup,
        AppZone,
        AppUser,
        AppSensor,
        AppAlarm,
        AppZoneSensor,
        AppGroupSensor,
        AppPermission,

        // Short names of the same kinds, used by the logic's caches and update dispatch.
        Site = AppSite,
        Group = AppGroup,
        Zone = AppZone,
        User = AppUser,
        Sensor = AppSensor,
        ZoneSensor = AppZoneSensor,
        GroupSensor = AppGroupSensor,
        Permission = AppPermission,

        /// <summary>
        /// A queued command rather than an entity; it asks for a full re-sync.
        /// </summary>
        Command
    }
}

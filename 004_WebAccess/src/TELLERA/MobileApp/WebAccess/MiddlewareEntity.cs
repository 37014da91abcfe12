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
        AppPermission
    }
}

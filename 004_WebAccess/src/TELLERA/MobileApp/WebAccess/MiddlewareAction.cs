/*
 * Lists the five kinds of operation performed against the middleware.
 */
namespace TELLERA.MobileApp.WebAccess
{
    public enum MiddlewareAction
    {
        Create,
        List,
        Get,
        Update,
        Delete
    }
}

/*
 * Lists five HTTP request methods, each named as its standard verb.
 */
namespace TELLERA.MobileApp.WebAccess
{
    public enum RequestType
    {
        GET,
        POST,
        PUT,
        PATCH,
        DELETE
    }
}

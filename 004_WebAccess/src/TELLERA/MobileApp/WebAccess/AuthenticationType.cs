/*
 * Authentication schemes; NoAuthentication is an alias of None, with the value 2.
 */
namespace TELLERA.MobileApp.WebAccess
{
	public enum AuthenticationType
	{
		Basic = 0,
		Bearer = 1,
		None = 2,
		NoAuthentication = None,
	}
}

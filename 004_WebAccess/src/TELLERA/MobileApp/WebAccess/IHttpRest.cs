/*
 * A contract for a REST client: authentication and API-version settings, plus generic asynchronous
 * HTTP calls that return the response wrapped in RestResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELLERA.MobileApp.WebAccess
{
	public interface IHttpRest
	{
		AuthenticationType Authentication { get; set; }

		string AuthDetail { get; set; }

		bool IsApiVersionDefined { get; set; }

		string ApiVersion { get; set; }

		Task<RestResult<T>> Get<T>(string uri);

		Task<RestResult<T>> Put<T>(string uri, T content);

		Task<RestResult<T>> Post<T>(string uri, T content);

		/// <summary>
		/// This overload lets the request body type differ from the result type.
		/// </summary>
		Task<RestResult<TResult>> Post<TResult, TContent>(string uri, TContent content);

		/// <summary>
		/// This sends only the named fields given in the dictionary.
		/// </summary>
		Task<RestResult<T>> Patch<T>(string uri, Dictionary<string, object> content);

		Task<RestResult<T>> Patch<T>(string uri, T content);

		Task<RestResult<T>> Delete<T>(string uri);

		/// <summary>
		/// Unlike the other calls, this returns a non-generic RestResult.
		/// </summary>
		Task<RestResult> Delete<TContent>(string uri, TContent content);
	}
}

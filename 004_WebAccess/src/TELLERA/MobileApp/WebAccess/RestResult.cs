/*
 * Wraps the outcome of an HTTP request: the request type, the status code and optional raw body
 * text, plus a generic subclass that adds a typed content value. Success judges the status code
 * against the request type, because different verbs accept different codes. Every property has a
 * private setter and is assigned only in a constructor, so the stored values cannot be changed
 * through these types after construction.
 */
namespace TELLERA.MobileApp.WebAccess
{
    using System.Net;

    /// <summary>
    /// The typed content comes from the caller beside the raw text; this class does no parsing of
    /// its own.
    /// </summary>
    public class RestResult<T> : RestResult
    {
        private T contentValue;

        public T Content
        {
            get
            {
                return this.contentValue;
            }
            private set
            {
                this.contentValue = value;
            }
        }

        /// <summary>
        /// The base constructor runs first and stores the type, status and raw text, then Content
        /// is set; content may be null or default(T).
        /// </summary>
        public RestResult(RequestType requestType, HttpStatusCode status, T content, string rawContent = null)
            : base(requestType, status, rawContent)
        {
            this.Content = content;
        }
    }

    public class RestResult
    {
        private RequestType requestTypeValue;
        private HttpStatusCode statusCodeValue;
        private string rawContentValue;

        public RequestType RequestType
        {
            get
            {
                return this.requestTypeValue;
            }
            private set
            {
                this.requestTypeValue = value;
            }
        }

        public HttpStatusCode StatusCode
        {
            get
            {
                return this.statusCodeValue;
            }
            private set
            {
                this.statusCodeValue = value;
            }
        }

        public string RawContent
        {
            get
            {
                return this.rawContentValue;
            }
            private set
            {
                this.rawContentValue = value;
            }
        }

        /// <summary>
        /// POST accepts 201 Created or 200 OK. PUT and PATCH accept only 200. GET and DELETE accept
        /// 204 NoContent or 200. For example, a PUT answered with 204 gives false, while a DELETE
        /// answered with 204 gives true.
        /// </summary>
        public bool Success
        {
            get
            {
                switch (this.RequestType)
                {
                    case RequestType.POST: return (this.StatusCode == HttpStatusCode.Created || this.StatusCode == HttpStatusCode.OK);
                    case RequestType.PUT: return (this.StatusCode == HttpStatusCode.OK);
                    case RequestType.PATCH: return (this.StatusCode == HttpStatusCode.OK);
                    case RequestType.GET:
                    case RequestType.DELETE:
                        {
                            if (StatusCode == HttpStatusCode.NoContent) return true;
                            return (this.StatusCode == HttpStatusCode.OK);
                        }
                    // Any request type not listed above is never treated as successful, whatever
                    // its status.
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// rawContent defaults to null, so RawContent is null when no body text is passed.
        /// </summary>
        public RestResult(RequestType requestType, HttpStatusCode status, string rawContent = null)
        {
            this.RequestType = requestType;
            this.StatusCode = status;
            this.RawContent = rawContent;
        }
    }
}

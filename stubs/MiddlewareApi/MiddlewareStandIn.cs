// Stands in for the remote Mobile App middleware web API that the Mobile App Data Service (002)
// pushes to through 004's MiddlewareApi and HttpRest. Written from those callers: collections
// under the base address (create = POST, list = GET, item update = PATCH, item delete = DELETE,
// group/zone sensor links, permission lists), kept in memory, answered as JSON.
namespace MiddlewareApiStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class MiddlewareStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        // Collection path (e.g. "systems/S1/sites") -> its items in the order they were created.
        private readonly Dictionary<string, List<JObject>> collections = new Dictionary<string, List<JObject>>(StringComparer.Ordinal);
        private readonly List<JObject> permissions = new List<JObject>();
        private Thread thread;

        /// <summary>
        /// Base address the middleware answers under, e.g. http://127.0.0.1:8091/middleware/api/.
        /// </summary>
        public string BaseUrl { get; private set; }

        public MiddlewareStandIn(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/middleware/api/";
            listener.Prefixes.Add(BaseUrl);
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "MiddlewareStandIn" };
            thread.Start();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// The items held in a collection, e.g. "systems/S1/sensors".
        /// </summary>
        public List<JObject> Items(string collection)
        {
            lock (sync)
            {
                List<JObject> list;
                return collections.TryGetValue(collection.Trim('/'), out list) ? list.Select(i => (JObject)i.DeepClone()).ToList() : new List<JObject>();
            }
        }

        public List<JObject> Permissions()
        {
            lock (sync)
            {
                return permissions.Select(i => (JObject)i.DeepClone()).ToList();
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Reply(context, 500, new JObject { ["error"] = ex.Message });
                    }
                    catch (Exception)
                    {
                        // The connection is already answered or gone.
                    }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            string basePath = new Uri(BaseUrl).AbsolutePath;
            string path = context.Request.Url.AbsolutePath;
            string relative = path.Length > basePath.Length ? path.Substring(basePath.Length) : string.Empty;
            string[] segments = relative.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            string method = context.Request.HttpMethod;
            JToken content = string.IsNullOrWhiteSpace(body) ? null : JToken.Parse(body);

            lock (sync)
            {
                if (segments.Length == 0)
                {
                    Reply(context, 404, null);
                }
                else if (segments[0] == "permissions")
                {
                    HandlePermissions(context, method, segments, content);
                }
                else if (segments.Length == 4 && (segments[0] == "groups" || segments[0] == "zones") && segments[2] == "sensors")
                {
                    HandleLink(context, segments[0], segments[1], segments[3]);
                }
                else if (segments.Length % 2 == 1)
                {
                    HandleCollection(context, method, string.Join("/", segments), content as JObject);
                }
                else
                {
                    HandleItem(context, method, string.Join("/", segments.Take(segments.Length - 1)), segments[segments.Length - 1], content as JObject);
                }
            }
        }

        private void HandleCollection(HttpListenerContext context, string method, string collection, JObject item)
        {
            List<JObject> list = Collection(collection);
            switch (method)
            {
                case "GET":
                    Reply(context, 200, new JArray(list));
                    break;
                case "POST":
                    string key = Key(item);
                    if (key == null)
                    {
                        Reply(context, 400, null);
                    }
                    else if (list.Any(i => Key(i) == key))
                    {
                        // 406: already known.
                        Reply(context, 406, null);
                    }
                    else
                    {
                        list.Add(item);
                        Reply(context, 201, item);
                    }
                    break;
                default:
                    Reply(context, 405, null);
                    break;
            }
        }

        private void HandleItem(HttpListenerContext context, string method, string collection, string key, JObject content)
        {
            List<JObject> list = Collection(collection);
            JObject item = list.FirstOrDefault(i => Key(i) == key);
            if (item == null)
            {
                Reply(context, 404, null);
                return;
            }

            switch (method)
            {
                case "GET":
                    Reply(context, 200, item);
                    break;
                case "PATCH":
                    if (content != null)
                    {
                        item.Merge(content, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, MergeNullValueHandling = MergeNullValueHandling.Merge });
                    }
                    Reply(context, 200, item);
                    break;
                case "DELETE":
                    list.Remove(item);
                    Reply(context, 200, item);
                    break;
                default:
                    Reply(context, 405, null);
                    break;
            }
        }

        /// <summary>
        /// A group or zone's sensor links live in its "sensors" list of {"id": ...}.
        /// </summary>
        private void HandleLink(HttpListenerContext context, string kind, string ownerId, string sensorId)
        {
            JObject owner = collections.Where(c => c.Key.EndsWith("/" + kind, StringComparison.Ordinal))
                .SelectMany(c => c.Value).FirstOrDefault(i => Key(i) == ownerId);
            if (owner == null)
            {
                Reply(context, 404, null);
                return;
            }

            var sensors = owner["sensors"] as JArray;
            if (sensors == null)
            {
                sensors = new JArray();
                owner["sensors"] = sensors;
            }

            JToken link = sensors.FirstOrDefault(s => (string)s["id"] == sensorId);
            string method = context.Request.HttpMethod;
            var reply = new JObject { [kind == "groups" ? "group_id" : "zone_id"] = ownerId, ["sensor_id"] = sensorId };
            switch (method)
            {
                case "POST":
                    if (link != null)
                    {
                        Reply(context, 406, null);
                        return;
                    }
                    sensors.Add(new JObject { ["id"] = sensorId });
                    Reply(context, 201, reply);
                    return;
                case "DELETE":
                    if (link == null)
                    {
                        Reply(context, 404, null);
                        return;
                    }
                    link.Remove();
                    Reply(context, 200, reply);
                    return;
                case "GET":
                case "PATCH":
                    Reply(context, link == null ? 404 : 200, link == null ? null : reply);
                    return;
                default:
                    Reply(context, 405, null);
                    return;
            }
        }

        private void HandlePermissions(HttpListenerContext context, string method, string[] segments, JToken content)
        {
            if (segments.Length == 3 && segments[1] == "entity" && method == "GET")
            {
                Reply(context, 200, new JArray(permissions.Where(p => (string)p["guid"] == segments[2])));
                return;
            }

            if (segments.Length != 1)
            {
                Reply(context, 404, null);
                return;
            }

            IEnumerable<JObject> sent = (content as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>();
            switch (method)
            {
                case "GET":
                    Reply(context, 200, new JArray(permissions));
                    break;
                case "POST":
                    foreach (var p in sent)
                    {
                        if (!permissions.Any(x => SamePermission(x, p)))
                        {
                            permissions.Add(p);
                        }
                    }
                    Reply(context, 201, new JArray(sent));
                    break;
                case "DELETE":
                    permissions.RemoveAll(x => sent.Any(p => SamePermission(x, p)));
                    Reply(context, 200, new JArray(sent));
                    break;
                default:
                    Reply(context, 405, null);
                    break;
            }
        }

        private static bool SamePermission(JObject x, JObject y)
        {
            return (string)x["guid"] == (string)y["guid"] && (string)x["user_name"] == (string)y["user_name"];
        }

        private List<JObject> Collection(string path)
        {
            List<JObject> list;
            if (!collections.TryGetValue(path, out list))
            {
                list = new List<JObject>();
                collections[path] = list;
            }

            return list;
        }

        /// <summary>
        /// Entities are keyed by "id"; users, which have none, by "name".
        /// </summary>
        private static string Key(JObject item)
        {
            return item == null ? null : (string)(item["id"] ?? item["name"]);
        }

        private static void Reply(HttpListenerContext context, int status, JToken body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            byte[] data = Encoding.UTF8.GetBytes(body == null ? string.Empty : body.ToString(Formatting.None));
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.OutputStream.Close();
        }
    }
}

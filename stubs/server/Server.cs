// Stand-in for the program's backend (ERP REST API, SAP service, Google Cloud Storage, OAuth token
// endpoint): the core. One HttpListener on 127.0.0.1, in-memory tables loaded from seed.json beside
// the assembly, a route table filled by every Register_* method (one Routes.<Area>.cs file per area).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    /// <summary>One request: method, path (below its base), the part a prefix route matched with "*", query, body.</summary>
    public class Req
    {
        public string Method, Path, Tail;
        public byte[] Bytes = new byte[0];
        public HttpListenerRequest Http;
        public Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        JToken body;
        /// <summary>Query parameter, null when absent.</summary>
        public string Q(string name) => Query.TryGetValue(name, out var v) ? v : null;
        public string Header(string name) => Http?.Headers[name];
        public JToken BodyToken => body ?? (body = Server.ParseJson(Bytes));
        /// <summary>The body as JObject (empty when the body is not an object).</summary>
        public JObject Body => BodyToken as JObject ?? new JObject();
    }

    /// <summary>A raw answer; handlers may also return a JToken (sent as JSON), IEnumerable of JObject, or null ("null").</summary>
    public class Resp
    {
        public int Status = 200;
        public string ContentType = "application/json; charset=utf-8";
        public byte[] Body = new byte[0];
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
    }

    public partial class Server
    {
        HttpListener listener;
        volatile bool running;
        /// <summary>Prints each request and its status (set by the STANDIN_LOG environment variable).</summary>
        public bool Log = Environment.GetEnvironmentVariable("STANDIN_LOG") == "1";
        public int Port { get; private set; }
        public string BaseUrl => "http://127.0.0.1:" + Port + "/";

        /// <summary>Lock held around every ERP/SAP handler (table access).</summary>
        public readonly object Sync = new object();
        public readonly Dictionary<string, List<JObject>> Tables = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, JObject> cols = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, int> ids = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Func<Req, object>> routes = new Dictionary<string, Func<Req, object>>(StringComparer.OrdinalIgnoreCase);
        readonly List<KeyValuePair<string, Func<Req, object>>> prefixRoutes = new List<KeyValuePair<string, Func<Req, object>>>();

        public Server(string seedPath)
        {
            if (seedPath != null && File.Exists(seedPath)) LoadSeed(File.ReadAllText(seedPath));
            foreach (var m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                         .Where(m => m.Name.StartsWith("Register_") && m.GetParameters().Length == 0).OrderBy(m => m.Name))
                m.Invoke(this, null);
        }

        /// <summary>Loads seed.json from the assembly's folder and serves on 127.0.0.1:port (0 = a free port).</summary>
        public static Server Start(int port)
        {
            var dir = System.IO.Path.GetDirectoryName(typeof(Server).Assembly.Location);
            var s = new Server(System.IO.Path.Combine(dir, "seed.json"));
            s.Listen(port);
            return s;
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5000;
            var s = Start(port);
            Console.WriteLine("Stand-in server listening on " + s.BaseUrl);
            Console.WriteLine("  ERP API : " + s.BaseUrl + "api/");
            Console.WriteLine("  SAP     : " + s.BaseUrl + "sap/");
            Console.WriteLine("  GCS     : " + s.BaseUrl + "storage/v1/");
            Console.WriteLine("  Token   : " + s.BaseUrl + "token");
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
        }

        public void Listen(int port)
        {
            if (port == 0)
            {
                var t = new TcpListener(IPAddress.Loopback, 0); t.Start();
                port = ((IPEndPoint)t.LocalEndpoint).Port; t.Stop();
            }
            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            running = true;
            new Thread(() =>
            {
                while (running)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { break; }
                    new Thread(() => Serve(ctx)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true, Name = "StandInServer" }.Start();
        }

        public void Stop()
        {
            running = false;
            try { listener?.Stop(); listener?.Close(); } catch { }
        }

        // ---------------------------------------------------------------- routing

        /// <summary>ERP API route at /api/{path}. A path ending in "*" matches by prefix (Req.Tail = the rest, raw).</summary>
        public void Map(string method, string path, Func<Req, object> h) => Add(method, "api/" + path, Locked(h));
        /// <summary>SAP service route at /sap/{path}.</summary>
        public void MapSap(string method, string path, Func<Req, object> h) => Add(method, "sap/" + path, Locked(h));
        /// <summary>Route at the server root, no lock taken (GCS, token).</summary>
        public void MapRoot(string method, string path, Func<Req, object> h) => Add(method, path, h);

        Func<Req, object> Locked(Func<Req, object> h) => r => { lock (Sync) return h(r); };

        void Add(string method, string path, Func<Req, object> h)
        {
            string key = method.ToUpperInvariant() + " " + path.Trim('/');
            if (key.EndsWith("*"))
            {
                prefixRoutes.Add(new KeyValuePair<string, Func<Req, object>>(key, h));
                prefixRoutes.Sort((a, b) => b.Key.Length.CompareTo(a.Key.Length));
            }
            else routes[key] = h;
        }

        void Serve(HttpListenerContext ctx)
        {
            Resp resp;
            byte[] reqBytes = null;
            var hr = ctx.Request;
            try
            {
                string raw = hr.RawUrl ?? "/";
                if (raw.StartsWith("http://", StringComparison.OrdinalIgnoreCase)) raw = new Uri(raw).PathAndQuery;
                int qi = raw.IndexOf('?');
                string path = (qi >= 0 ? raw.Substring(0, qi) : raw).Trim('/');
                var req = new Req { Method = hr.HttpMethod.ToUpperInvariant(), Path = Uri.UnescapeDataString(path), Http = hr };
                if (qi >= 0)
                    foreach (var kv in raw.Substring(qi + 1).Split('&'))
                    {
                        if (kv.Length == 0) continue;
                        int e = kv.IndexOf('=');
                        string k = Dec(e < 0 ? kv : kv.Substring(0, e)), v = e < 0 ? "" : Dec(kv.Substring(e + 1));
                        if (!req.Query.ContainsKey(k)) req.Query[k] = v;
                    }
                if (hr.HasEntityBody)
                    using (var ms = new MemoryStream())
                    {
                        if ((hr.Headers["Content-Encoding"] ?? "").Contains("gzip"))
                            using (var gz = new System.IO.Compression.GZipStream(hr.InputStream, System.IO.Compression.CompressionMode.Decompress)) gz.CopyTo(ms);
                        else hr.InputStream.CopyTo(ms);
                        req.Bytes = reqBytes = ms.ToArray();
                    }
                string key = req.Method + " " + req.Path;
                Func<Req, object> h = null;
                if (!routes.TryGetValue(key, out h))
                {
                    string rawKey = req.Method + " " + path;
                    foreach (var p in prefixRoutes)
                    {
                        string pre = p.Key.Substring(0, p.Key.Length - 1);
                        if (rawKey.StartsWith(pre, StringComparison.OrdinalIgnoreCase)) { h = p.Value; req.Tail = rawKey.Substring(pre.Length); break; }
                    }
                }
                resp = h == null ? Error(404, "No route: " + req.Method + " /" + req.Path) : ToResp(h(req));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("[stand-in] " + hr.HttpMethod + " " + hr.RawUrl + ": " + ex);
                resp = Error(500, ex.Message);
            }
            if (Log) Console.WriteLine("[stand-in] " + hr.HttpMethod + " " + hr.RawUrl + " " + (hr.Headers["Content-Range"] ?? "") + " body=" + (reqBytes?.Length ?? 0) + " -> " + resp.Status + " (" + resp.Body.Length + " bytes)");
            try
            {
                var o = ctx.Response;
                o.StatusCode = resp.Status;
                o.KeepAlive = false; // no idle keep-alive connections for HttpListener to drop under a client's feet
                if (resp.Status == 308) o.StatusDescription = "Resume Incomplete";
                o.ContentType = resp.ContentType;
                foreach (var kv in resp.Headers) o.Headers[kv.Key] = kv.Value;
                o.ContentLength64 = resp.Body.Length;
                if (resp.Body.Length > 0) o.OutputStream.Write(resp.Body, 0, resp.Body.Length);
                o.Close();
            }
            catch (Exception ex) { Console.Error.WriteLine("[stand-in] write failed: " + ex.Message); }
        }

        static string Dec(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

        public static Resp ToResp(object o)
        {
            if (o is Resp r) return r;
            JToken t = o as JToken;
            if (t == null && o is IEnumerable<JObject> rows) t = new JArray(rows);
            if (t == null && o != null) t = JToken.FromObject(o);
            return Json(t ?? JValue.CreateNull());
        }

        public static Resp Json(JToken t, int status = 200) =>
            new Resp { Status = status, Body = Encoding.UTF8.GetBytes((t ?? JValue.CreateNull()).ToString(Formatting.None)) };

        public static Resp Error(int status, string message) =>
            Json(new JObject { ["error"] = new JObject { ["code"] = status, ["message"] = message } }, status);

        public static JToken ParseJson(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return null;
            try
            {
                using (var rd = new JsonTextReader(new StringReader(Encoding.UTF8.GetString(bytes))) { DateParseHandling = DateParseHandling.None })
                    return JToken.ReadFrom(rd);
            }
            catch (JsonException) { return null; }
        }

        // ---------------------------------------------------------------- tables

        /// <summary>seed.json: {"_columns": {table: {field: default}}, table: [rows]}; "{yyyy}"/"{yy}" become this year.</summary>
        void LoadSeed(string text)
        {
            text = text.Replace("{yyyy}", DateTime.Now.ToString("yyyy")).Replace("{yy}", DateTime.Now.ToString("yy"));
            var seed = (JObject)ParseJson(Encoding.UTF8.GetBytes(text));
            if (seed["_columns"] is JObject c) foreach (var p in c.Properties()) cols[p.Name] = (JObject)p.Value;
            foreach (var p in seed.Properties().Where(p => p.Value is JArray))
            {
                var list = Table(p.Name);
                foreach (var row in p.Value.OfType<JObject>())
                {
                    Learn(p.Name, row);
                    list.Add(row);
                    if (int.TryParse(S(row, "id"), out int id) && id >= ids[p.Name]) ids[p.Name] = id + 1;
                }
            }
        }

        /// <summary>The table's rows (created empty when unknown). Hold Sync when using it outside a handler.</summary>
        public List<JObject> Table(string name)
        {
            if (!Tables.TryGetValue(name, out var l)) { Tables[name] = l = new List<JObject>(); ids[name] = 1; }
            if (!cols.ContainsKey(name)) cols[name] = new JObject();
            return l;
        }

        void Learn(string table, JObject row)
        {
            Table(table);
            foreach (var p in row.Properties()) if (cols[table][p.Name] == null) cols[table][p.Name] = "";
        }

        public bool HasColumn(string table, string field) => cols.TryGetValue(table, out var c) && c[field] != null;

        /// <summary>Next id of the table (and reserves it).</summary>
        public int NextId(string table) { Table(table); return ids[table]++; }

        /// <summary>Adds a copy of row with a new id (and date_created when missing); returns the stored row.</summary>
        public JObject Insert(string table, JObject row)
        {
            var r = (JObject)row.DeepClone();
            r.Remove("id");
            var n = new JObject { ["id"] = NextId(table) };
            foreach (var p in r.Properties()) n[p.Name] = p.Value;
            if (S(n, "date_created") == "") n["date_created"] = Now();
            foreach (var p in cols[table].Properties()) if (n[p.Name] == null) n[p.Name] = p.Value.DeepClone();
            Learn(table, n);
            Table(table).Add(n);
            return n;
        }

        /// <summary>Copies body's fields onto row (never id); "status" goes to statusField when given.</summary>
        public JObject Merge(string table, JObject row, JObject body, string statusField = null)
        {
            if (row == null) return null;
            foreach (var p in body.Properties())
            {
                if (p.Name.Equals("id", StringComparison.OrdinalIgnoreCase)) continue;
                string name = statusField != null && p.Name == "status" ? statusField : p.Name;
                row[name] = p.Value.DeepClone();
            }
            row["date_updated"] = Now();
            Learn(table, row);
            return row;
        }

        public JObject Find(string table, string id) =>
            string.IsNullOrEmpty(id) ? null : Table(table).FirstOrDefault(r => S(r, "id") == id);

        /// <summary>Rows whose fields equal the given values (case-insensitive); a null value means no filter.</summary>
        public IEnumerable<JObject> Rows(string table, params (string field, string value)[] where) =>
            Table(table).Where(r => where.All(w => w.value == null || Is(r, w.field, w.value))).ToList();

        public bool Remove(string table, JObject row) => row != null && Table(table).Remove(row);

        /// <summary>A copy of the row with every known column present ("" or its default when unset).</summary>
        public JObject Out(string table, JObject row)
        {
            if (row == null) return null;
            var o = (JObject)row.DeepClone();
            if (cols.TryGetValue(table, out var c)) foreach (var p in c.Properties()) if (o[p.Name] == null) o[p.Name] = p.Value.DeepClone();
            return o;
        }

        public JArray Out(string table, IEnumerable<JObject> rows) => new JArray(rows.Select(r => Out(table, r)));

        /// <summary>Next number (last digit group of field + 1) among the rows of a branch and year ("25" or "2025"; null = this year).</summary>
        public int NextNumber(string table, string field, string branch, string year)
        {
            int y = YearOf(year), max = 0;
            foreach (var r in Table(table))
            {
                if (branch != null && HasColumn(table, "branch") && !Is(r, "branch", branch)) continue;
                int? ry = RowYear(r);
                if (ry.HasValue && ry.Value != y) continue;
                var m = Regex.Match(S(r, field), @"(\d+)\D*$");
                if (m.Success && int.TryParse(m.Groups[1].Value, out int n)) max = Math.Max(max, n);
            }
            return max + 1;
        }

        public static JObject Count(int n) => new JObject { ["Count"] = n };

        static int YearOf(string year)
        {
            if (!int.TryParse(year, out int y)) return DateTime.Now.Year;
            return y < 100 ? 2000 + y : y;
        }

        static int? RowYear(JObject r)
        {
            foreach (var f in new[] { "date_created", "log_date", "date_incoming" })
            {
                string s = S(r, f);
                if (s.Length >= 4 && int.TryParse(s.Substring(0, 4), out int y)) return y;
            }
            return null;
        }

        // ---------------------------------------------------------------- small helpers

        public static string Now() => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        /// <summary>The field as a string ("" when missing or null).</summary>
        public static string S(JToken t, string field) { var v = t?[field]; return v == null || v.Type == JTokenType.Null ? "" : v.ToString(); }
        public static bool Is(JToken t, string field, string value) => string.Equals(S(t, field).Trim(), (value ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        public static bool Truthy(string s) => s != null && (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1" || s.Equals("yes", StringComparison.OrdinalIgnoreCase));
        public static double Num(JToken t, string field) => double.TryParse(S(t, field), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double d) ? d : 0;
        /// <summary>"PR-25-00007" style numbers.</summary>
        public static string Number(string prefix, string year, int n) => prefix + "-" + year + "-" + n.ToString("00000");
    }
}

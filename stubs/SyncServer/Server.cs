// Stand-in for the fair's sync server and profile server: serves a data folder (tables.json,
// binaries.json, binaries/) on 127.0.0.1, written from the calls of the sync client
// (DalbeNex.Mobile.Sync.JSONSync).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

namespace Stubs.SyncServer
{
    /// <summary>
    /// Sync endpoints (/check, /tables, /binaries) read the data folder on every request, so an
    /// edited folder is served at once. Profile endpoints (/login.ashx, /register.ashx,
    /// /passwordforgotten.ashx, /watchlist.ashx) keep accounts, tokens and watch lists in memory.
    /// </summary>
    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;
        private readonly object gate = new object();
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, JsonObject>> watchLists = new Dictionary<string, Dictionary<string, JsonObject>>(StringComparer.OrdinalIgnoreCase);

        public Server(int port, string dataFolder)
        {
            this.dataFolder = dataFolder;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Listen);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var query = request.QueryString;
                switch (request.HttpMethod + " " + request.Url.AbsolutePath.ToLowerInvariant())
                {
                    case "GET /check": Check(query, response); break;
                    case "GET /tables": Tables(query, request, response); break;
                    case "GET /binaries": Binaries(query, response); break;
                    case "POST /login.ashx": Login(ReadForm(request), response); break;
                    case "POST /register.ashx": Register(ReadForm(request), response); break;
                    case "POST /passwordforgotten.ashx": PasswordForgotten(ReadForm(request), response); break;
                    case "POST /watchlist.ashx": WatchList(request, response); break;
                    default: response.StatusCode = 404; break;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                Console.WriteLine("{0} {1} -> {2}", request.HttpMethod, request.Url.PathAndQuery, response.StatusCode);
                response.Close();
            }
        }

        #region Sync

        /// <summary>
        /// Entries of tables.json after tableseqid, ascending; an entry's SequenceID (and ID) is its
        /// position in the file, counted from 1. Entries with a Language are served for that
        /// language only.
        /// </summary>
        private List<JsonObject> NewTableEntries(NameValueCollection query)
        {
            string path = Path.Combine(dataFolder, "tables.json");
            var source = JsonNode.Parse(File.ReadAllText(path)).AsArray();
            var lastModified = File.GetLastWriteTimeUtc(path);
            string language = query["language"];
            var result = new List<JsonObject>();
            for (int i = Math.Max(0, int.Parse(query["tableseqid"] ?? "-1")); i < source.Count; i++)
            {
                var entry = source[i];
                string entryLanguage = (string)entry["Language"];
                if (entryLanguage != null && entryLanguage != language)
                {
                    continue;
                }
                bool isDeleted = (bool?)entry["IsDeleted"] ?? false;
                result.Add(new JsonObject
                {
                    ["ID"] = i + 1,
                    ["SequenceID"] = i + 1,
                    ["Type"] = (string)entry["Type"],
                    ["Key"] = (string)entry["Key"] ?? (string)entry["Data"]?["ID"],
                    ["Area"] = query["area"],
                    ["Language"] = language,
                    ["DataVersion"] = int.Parse(query["dataversion"] ?? "0"),
                    ["LastModified"] = lastModified,
                    ["JSON"] = isDeleted ? string.Empty : entry["Data"].ToJsonString(),
                    ["IsDeleted"] = isDeleted
                });
            }
            return result;
        }

        private class BinaryEntry
        {
            public int SequenceID;
            public string ID, Type, ContentType, Path;
            public bool IsDeleted;
            public int Length;
            public DateTime LastModified;
        }

        /// <summary>
        /// Binaries of binaries.json after binaryseqid, ascending; SequenceID is the position in
        /// the file, counted from 1. File names are relative to the folder binaries/.
        /// </summary>
        private List<BinaryEntry> NewBinaries(NameValueCollection query)
        {
            var source = JsonNode.Parse(File.ReadAllText(Path.Combine(dataFolder, "binaries.json"))).AsArray();
            var result = new List<BinaryEntry>();
            for (int i = Math.Max(0, int.Parse(query["binaryseqid"] ?? "-1")); i < source.Count; i++)
            {
                var item = source[i];
                var binary = new BinaryEntry
                {
                    SequenceID = i + 1,
                    ID = (string)item["ID"],
                    Type = (string)item["Type"] ?? "Binary",
                    ContentType = (string)item["ContentType"] ?? "application/octet-stream",
                    IsDeleted = (bool?)item["IsDeleted"] ?? false,
                    LastModified = DateTime.UtcNow
                };
                if (!binary.IsDeleted)
                {
                    binary.Path = Path.Combine(dataFolder, "binaries", (string)item["File"]);
                    binary.Length = (int)new FileInfo(binary.Path).Length;
                    binary.LastModified = File.GetLastWriteTimeUtc(binary.Path);
                }
                result.Add(binary);
            }
            return result;
        }

        private void Check(NameValueCollection query, HttpListenerResponse response)
        {
            var tables = NewTableEntries(query);
            var binaries = NewBinaries(query);
            WriteJson(response, new JsonObject
            {
                ["TableCount"] = tables.Count,
                ["TableSize"] = tables.Sum(t => ((string)t["JSON"]).Length),
                ["BinaryCount"] = binaries.Count,
                ["BinarySize"] = binaries.Sum(b => b.Length)
            });
        }

        /// <summary>
        /// A JSON array of entries whose JSON field holds the model as a string; X-Count and X-Size
        /// (the sum of the JSON lengths) as headers; gzip when the client accepts it.
        /// </summary>
        private void Tables(NameValueCollection query, HttpListenerRequest request, HttpListenerResponse response)
        {
            var entries = NewTableEntries(query);
            byte[] body = Encoding.UTF8.GetBytes(new JsonArray(entries.ToArray()).ToJsonString());
            response.AddHeader("X-Count", entries.Count.ToString());
            response.AddHeader("X-Size", entries.Sum(t => ((string)t["JSON"]).Length).ToString());
            if ((request.Headers["Accept-Encoding"] ?? string.Empty).Contains("gzip"))
            {
                using (var zipped = new MemoryStream())
                {
                    using (var gzip = new GZipStream(zipped, CompressionLevel.Fastest))
                    {
                        gzip.Write(body, 0, body.Length);
                    }
                    body = zipped.ToArray();
                }
                response.AddHeader("Content-Encoding", "gzip");
            }
            Write(response, body, "application/json");
        }

        /// <summary>
        /// One page of at most take frames after binaryseqid. Each frame: "HeaderLength:N" padded
        /// to 22 bytes, N bytes of "Name: value" lines, then the body (none when deleted). X-Count
        /// and X-Size count all pages, X-RequestCount and X-RequestSize this page.
        /// </summary>
        private void Binaries(NameValueCollection query, HttpListenerResponse response)
        {
            var binaries = NewBinaries(query);
            var page = binaries.Take(int.TryParse(query["take"], out int take) ? take : int.MaxValue).ToList();
            response.AddHeader("X-Count", binaries.Count.ToString());
            response.AddHeader("X-Size", binaries.Sum(b => b.Length).ToString());
            response.AddHeader("X-RequestCount", page.Count.ToString());
            response.AddHeader("X-RequestSize", page.Sum(b => b.Length).ToString());
            using (var body = new MemoryStream())
            {
                foreach (var binary in page)
                {
                    byte[] header = Encoding.UTF8.GetBytes(
                        $"Type: {binary.Type}\r\nID: {binary.ID}\r\nSequenceID: {binary.SequenceID}\r\n" +
                        $"LastModified: {binary.LastModified.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)}\r\n" +
                        $"Content-Length: {binary.Length}\r\nContent-Type: {binary.ContentType}\r\nIsDeleted: {binary.IsDeleted}\r\n");
                    byte[] prefix = Encoding.UTF8.GetBytes(("HeaderLength:" + header.Length).PadRight(22));
                    body.Write(prefix, 0, prefix.Length);
                    body.Write(header, 0, header.Length);
                    if (!binary.IsDeleted)
                    {
                        byte[] content = File.ReadAllBytes(binary.Path);
                        body.Write(content, 0, content.Length);
                    }
                }
                Write(response, body.ToArray(), "application/octet-stream");
            }
        }

        #endregion

        #region Profile

        /// <summary>
        /// A known e-mail with its password gets a new access token; anything else 401.
        /// </summary>
        private void Login(NameValueCollection form, HttpListenerResponse response)
        {
            string email = form["email"] ?? string.Empty, token = null;
            lock (gate)
            {
                if (passwords.TryGetValue(email, out string password) && password == form["password"])
                {
                    token = Guid.NewGuid().ToString("N");
                    tokens[token] = email;
                }
            }
            if (token == null)
            {
                response.StatusCode = 401;
                return;
            }
            WriteJson(response, new JsonObject { ["AccessToken"] = token });
        }

        /// <summary>
        /// Status 0 OK, 1 e-mail already in use, 2 invalid (empty) password.
        /// </summary>
        private void Register(NameValueCollection form, HttpListenerResponse response)
        {
            string email = form["email"] ?? string.Empty, password = form["password"];
            int status = 0;
            lock (gate)
            {
                if (passwords.ContainsKey(email))
                {
                    status = 1;
                }
                else if (string.IsNullOrEmpty(password))
                {
                    status = 2;
                }
                else
                {
                    passwords[email] = password;
                }
            }
            WriteJson(response, new JsonObject { ["Status"] = status, ["ErrorMessage"] = status == 2 ? "The password must not be empty." : string.Empty });
        }

        /// <summary>
        /// Status 0 when the e-mail is known (the mail is only logged), 1 when it is unknown.
        /// </summary>
        private void PasswordForgotten(NameValueCollection form, HttpListenerResponse response)
        {
            string email = form["email"] ?? string.Empty;
            bool known;
            lock (gate)
            {
                known = passwords.ContainsKey(email);
            }
            if (known)
            {
                Console.WriteLine("Password mail for {0} ({1})", email, form["language"]);
            }
            WriteJson(response, new JsonObject { ["Status"] = known ? 0 : 1 });
        }

        /// <summary>
        /// Merges the client's items into the user's list (0 Add and 1 Update replace, 2 Delete
        /// removes, 3 Unmodified adds only what the server lacks) and answers the whole list, each
        /// item with Action 1 (Update). An unknown x-accesstoken gets 401.
        /// </summary>
        private void WatchList(HttpListenerRequest request, HttpListenerResponse response)
        {
            string email;
            lock (gate)
            {
                tokens.TryGetValue(request.Headers["x-accesstoken"] ?? string.Empty, out email);
            }
            if (email == null)
            {
                response.StatusCode = 401;
                return;
            }

            var input = JsonNode.Parse(ReadBody(request))?["Items"]?.AsArray() ?? new JsonArray();
            var answer = new JsonArray();
            lock (gate)
            {
                if (!watchLists.TryGetValue(email, out var list))
                {
                    watchLists[email] = list = new Dictionary<string, JsonObject>();
                }
                foreach (var item in input)
                {
                    string id = (string)item["Id"];
                    int action = (int)item["Action"];
                    if (action == 2)
                    {
                        list.Remove(id);
                    }
                    else if (action != 3 || !list.ContainsKey(id))
                    {
                        list[id] = item.DeepClone().AsObject();
                    }
                }
                foreach (var item in list.Values)
                {
                    var copy = item.DeepClone().AsObject();
                    copy["Action"] = 1;
                    answer.Add(copy);
                }
            }
            WriteJson(response, new JsonObject { ["Items"] = answer });
        }

        #endregion

        private static string ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
            {
                return reader.ReadToEnd();
            }
        }

        private static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            return HttpUtility.ParseQueryString(ReadBody(request));
        }

        private static void WriteJson(HttpListenerResponse response, JsonNode json)
        {
            Write(response, Encoding.UTF8.GetBytes(json.ToJsonString()), "application/json; charset=utf-8");
        }

        private static void Write(HttpListenerResponse response, byte[] body, string contentType)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}

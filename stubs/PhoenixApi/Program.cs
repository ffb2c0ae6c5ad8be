// Stand-in for the Phoenix web API (ConfigR and Core); it is not the real service. A small HTTP
// server on 127.0.0.1 that serves the calls the desktop program and Uploader.exe make:
//   POST …/authentication/getApiToken/{keyId}      body {clientId, secretKey} -> {"registers":[{token, validAt}]}
//   POST …/auth/login[/]   Bearer <ConfigR token>, body {username} -> {"registers":[{usertoken}]}
//   GET  …/equipment/findOneBySerialNumber/{serial}   usertoken + Bearer -> {"registers":[equipment]} or 404
//   POST …/common/uploadFilePhoenix/{serial}   usertoken + Bearer, multipart "file" -> {"registers":[{equipmentId}]}
// Tokens live for a given number of seconds; a call with a missing, unknown or expired token gets 401.
// Equipment comes from a JSON file { "<serial>": { "id": …, "title": …, … } }; uploads are stored
// under <upload folder>/<serial>/<file name>. The part of the path before these routes is free, so
// any base URL on this port works.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace PhoenixApi
{
    public sealed class ApiServer : IDisposable
    {
        private readonly HttpListener Listener = new HttpListener();
        private readonly JObject Equipments;
        private readonly string UploadFolder;
        private readonly TimeSpan TokenLifetime;
        // token -> (is a Core token, valid until)
        private readonly Dictionary<string, Tuple<bool, DateTimeOffset>> Tokens = new Dictionary<string, Tuple<bool, DateTimeOffset>>();

        public ApiServer(int port, string equipmentsFile, string uploadFolder, int tokenSeconds = 3600)
        {
            Equipments = JObject.Parse(File.ReadAllText(equipmentsFile));
            UploadFolder = uploadFolder;
            TokenLifetime = TimeSpan.FromSeconds(tokenSeconds);
            Listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public void Start()
        {
            Listener.Start();
            Task.Run(async () =>
            {
                while (Listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await Listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    _ = Task.Run(() => Handle(context));
                }
            });
        }

        public void Dispose() => Listener.Close();

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            Tuple<int, object> answer;
            Match m;
            try
            {
                if (request.HttpMethod == "POST" && (m = Regex.Match(path, "/authentication/getApiToken/([^/]+)$")).Success)
                    answer = GetApiToken(ReadJson(request));
                else if (request.HttpMethod == "POST" && Regex.IsMatch(path, "/auth/login/?$"))
                    answer = Login(request, ReadJson(request));
                else if (request.HttpMethod == "GET" && (m = Regex.Match(path, "/equipment/findOneBySerialNumber/([^/]+)$")).Success)
                    answer = FindOneBySerialNumber(request, Uri.UnescapeDataString(m.Groups[1].Value));
                else if (request.HttpMethod == "POST" && (m = Regex.Match(path, "/common/uploadFilePhoenix/([^/]*)$")).Success)
                    answer = UploadFile(request, Uri.UnescapeDataString(m.Groups[1].Value));
                else
                    answer = Error(404, "No such route.");
            }
            catch (JsonException)
            {
                answer = Error(400, "The body is not valid JSON.");
            }

            Console.WriteLine($"{request.HttpMethod} {path} -> {answer.Item1}");
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer.Item2));
            context.Response.StatusCode = answer.Item1;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private Tuple<int, object> GetApiToken(JObject body)
        {
            if (string.IsNullOrEmpty((string)body["clientId"]) || string.IsNullOrEmpty((string)body["secretKey"]))
                return Error(400, "clientId and secretKey are required.");

            string token = Issue(false, out DateTimeOffset validAt);
            return Ok(new JObject { ["token"] = token, ["validAt"] = validAt.ToUnixTimeMilliseconds() });
        }

        private Tuple<int, object> Login(HttpListenerRequest request, JObject body)
        {
            if (!IsLive(Bearer(request), false))
                return Error(401, "A valid ConfigR token is required.");
            if (string.IsNullOrEmpty((string)body["username"]))
                return Error(400, "username is required.");

            return Ok(new JObject { ["usertoken"] = Issue(true, out _) });
        }

        private Tuple<int, object> FindOneBySerialNumber(HttpListenerRequest request, string serial)
        {
            if (!IsSessionValid(request))
                return Error(401, "Valid usertoken and bearer tokens are required.");

            if (!(Equipments[serial] is JObject equipment))
                return Error(404, $"No equipment with serial number {serial}.");

            return Ok(equipment);
        }

        private Tuple<int, object> UploadFile(HttpListenerRequest request, string serial)
        {
            if (!IsSessionValid(request))
                return Error(401, "Valid usertoken and bearer tokens are required.");

            if (!ReadFilePart(request, out string fileName, out byte[] content))
                return Error(400, "A multipart part named \"file\" is required.");

            string folder = Path.Combine(UploadFolder, serial);
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(fileName)), content);

            return Ok(new JObject { ["equipmentId"] = (Equipments[serial] as JObject)?["id"] ?? JValue.CreateNull() });
        }

        #region Tokens
        private string Issue(bool isCore, out DateTimeOffset validAt)
        {
            string token = Guid.NewGuid().ToString("N");
            validAt = DateTimeOffset.UtcNow.Add(TokenLifetime);
            lock (Tokens) Tokens[token] = Tuple.Create(isCore, validAt);
            return token;
        }

        // A ConfigR token for a login; for the other Core calls any token this server issued.
        private bool IsLive(string token, bool? isCore)
        {
            lock (Tokens)
                return token != null
                       && Tokens.TryGetValue(token, out Tuple<bool, DateTimeOffset> entry)
                       && (isCore == null || entry.Item1 == isCore)
                       && entry.Item2 > DateTimeOffset.UtcNow;
        }

        private bool IsSessionValid(HttpListenerRequest request)
            => IsLive(request.Headers["usertoken"], true) && IsLive(Bearer(request), null);

        private static string Bearer(HttpListenerRequest request)
        {
            Match m = Regex.Match(request.Headers["Authorization"] ?? "", @"^Bearer\s+(\S+)$");
            return m.Success ? m.Groups[1].Value : null;
        }
        #endregion

        #region Bodies
        private static Tuple<int, object> Ok(JObject register)
            => Tuple.Create(200, (object)new JObject { ["registers"] = new JArray(register) });

        private static Tuple<int, object> Error(int status, string message)
            => Tuple.Create(status, (object)new JObject { ["registers"] = new JArray(), ["message"] = message });

        private static JObject ReadJson(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return JsonConvert.DeserializeObject<JObject>(reader.ReadToEnd()) ?? new JObject();
        }

        private static bool ReadFilePart(HttpListenerRequest request, out string fileName, out byte[] content)
        {
            fileName = null;
            content = null;
            Match boundary = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)\"?");
            if (!boundary.Success)
                return false;

            byte[] body;
            using (var stream = new MemoryStream())
            {
                request.InputStream.CopyTo(stream);
                body = stream.ToArray();
            }

            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary.Groups[1].Value);
            byte[] headersEnd = Encoding.ASCII.GetBytes("\r\n\r\n");
            for (int start = IndexOf(body, delimiter, 0); start >= 0;)
            {
                int next = IndexOf(body, delimiter, start + delimiter.Length);
                int headersStop = IndexOf(body, headersEnd, start);
                if (next < 0 || headersStop < 0 || headersStop > next)
                    return false;

                string headers = Encoding.UTF8.GetString(body, start, headersStop - start);
                Match name = Regex.Match(headers, "filename=\"?([^\";\r\n]+)");
                if (Regex.IsMatch(headers, "\\bname=\"?file[\";\r\n]") && name.Success)
                {
                    fileName = name.Groups[1].Value;
                    int from = headersStop + headersEnd.Length;
                    content = new byte[next - 2 - from];
                    Array.Copy(body, from, content, 0, content.Length);
                    return true;
                }
                start = next;
            }
            return false;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
        #endregion
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3 || !int.TryParse(args[0], out int port))
            {
                Console.WriteLine("PhoenixApi <port> <equipments.json> <upload folder> [token seconds, default 3600]");
                return 1;
            }

            int seconds = args.Length > 3 ? int.Parse(args[3]) : 3600;
            var server = new ApiServer(port, args[1], args[2], seconds);
            server.Start();
            Console.WriteLine($"Phoenix API stand-in listening on http://127.0.0.1:{port}/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

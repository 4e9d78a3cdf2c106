// Stand-in for the Raltavia web service: answers the add-in over HTTP on localhost, with the users
// and clauses of data.json beside it, and the documents saved into a folder. The file service's
// calls, /API/..., are encrypted with the add-in's own AES helper. Each login gets a new
// token, which the other calls must bear.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Raltavia.Common;

namespace RaltaviaApi
{
    public class Server
    {
        private readonly JObject data;
        private readonly string folder;
        private readonly Dictionary<string, JObject> tokens = new Dictionary<string, JObject>();
        private readonly HttpListener listener = new HttpListener();

        public Server(int port, string dataFile, string folder)
        {
            data = JObject.Parse(File.ReadAllText(dataFile));
            this.folder = folder;
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>RaltaviaApi.exe [port [folder for saved documents]]</summary>
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 58080;
            string folder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "raltavia-files");
            new Server(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"), folder);
            Console.WriteLine("Raltavia service stand-in on http://localhost:" + port + "/, saving into " + folder);
            Thread.Sleep(Timeout.Infinite);
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = 200;
                byte[] reply = new byte[0];
                try
                {
                    reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Answer(context.Request)));
                }
                catch (UnauthorizedAccessException)
                {
                    status = 401;
                }
                catch (Exception)
                {
                    status = 400;
                }
                try
                {
                    context.Response.StatusCode = status;
                    context.Response.ContentType = "application/json";
                    context.Response.Close(reply, false);
                }
                catch (ObjectDisposedException)
                {
                    // The listener has already answered this request itself (411 Length Required).
                }
            }
        }

        private object Answer(HttpListenerRequest request)
        {
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            IEnumerable<JObject> users = data["users"].Children<JObject>();
            switch (request.Url.AbsolutePath.TrimStart('/'))
            {
                case "api/loginUser":
                    JObject login = JObject.Parse(Encoding.UTF8.GetString(body.ToArray()));
                    JObject user = users.FirstOrDefault(u => (string)u["UserName"] == (string)login["userName"] && (string)u["Password"] == (string)login["password"]);
                    if (user == null)
                    {
                        return new { Message = "Invalid user name or password.", data = new object[0] };
                    }
                    string token = Guid.NewGuid().ToString("N");
                    tokens[token] = user;
                    return new { Message = "Login successful.", data = new[] { new { userid = (string)user["Id"], token } } };
                case "api/clauseLibrary":
                    Bearer(request);
                    return new { data = data["clauses"] };
                case "api/saveFile":
                    string saved = Path.Combine(folder, (string)Bearer(request)["Id"], Path.GetFileName(request.Headers["fileName"]));
                    Directory.CreateDirectory(Path.GetDirectoryName(saved));
                    File.WriteAllBytes(saved, body.ToArray());
                    return new { Message = "The document is saved in Raltavia." };
                case "API/LoginUser":
                    string userName = Decrypt(request.Headers["username"]), password = Decrypt(request.Headers["password"]);
                    JObject firmUser = users.FirstOrDefault(u => (string)u["UserName"] == userName && (string)u["Password"] == password);
                    return Encrypt(firmUser == null ? new JArray() : new JArray(new JObject { ["Id"] = firmUser["Id"], ["FirmId"] = firmUser["FirmId"], ["UserName"] = firmUser["UserName"] }));
                case "API/ListUrlPath":
                    string userId = Decrypt(request.Headers["uId"]);
                    JObject owner = users.FirstOrDefault(u => (string)u["Id"] == userId);
                    if (owner == null || request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes((string)owner["Id"])))
                    {
                        throw new UnauthorizedAccessException();
                    }
                    return Encrypt(new JArray(owner["UrlPaths"].Select(path => new JObject { ["UrlPath"] = path })));
                default:
                    throw new ArgumentException("No such call.");
            }
        }

        private static string Decrypt(string header) => AES.DecryptAes(Convert.FromBase64String(header));

        /// <summary>A reply of the file service: base64 of the AES-encrypted JSON, sent as a JSON string.</summary>
        private static string Encrypt(JArray reply) => Convert.ToBase64String(AES.EncryptAes(reply.ToString(Formatting.None)));

        /// <summary>The user whose login gave the request's bearer token.</summary>
        private JObject Bearer(HttpListenerRequest request)
        {
            string token = (request.Headers["Authorization"] ?? "").Replace("Bearer ", "");
            if (!tokens.TryGetValue(token, out JObject user))
            {
                throw new UnauthorizedAccessException();
            }
            return user;
        }
    }
}

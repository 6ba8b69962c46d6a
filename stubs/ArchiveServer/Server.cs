// Stands in for the mail archive server that the add-in signs in to: sign-in (password, captcha, OAuth), roles, mail list, search and EML download, served over HTTP on 127.0.0.1 from a folder of .eml files.
using MimeKit;
using MimeKit.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ArchiveServer
{
    /// <summary>
    /// A user of users.json: an end user sees his mailbox; an inquirer (Data "A" for every mailbox,
    /// "E" for the listed ones) sees one permitted mailbox at a time.
    /// </summary>
    public class User
    {
        public string Account, Password, Mailbox, Data;
        public List<string> Mailboxes = new List<string>();
    }

    /// <summary>users.json: the AES key and IV of the add-in, the users, and which user each OAuth provider signs in.</summary>
    public class Data
    {
        public string AesKey, AesIv;
        public int SearchDateRange = 3;
        public List<User> Users = new List<User>();
        public Dictionary<string, string> OAuth = new Dictionary<string, string>();
    }

    /// <summary>One archived mail, parsed once from its .eml file.</summary>
    public class Mail
    {
        public string Uid, Mailbox, File, Subject, From, To, Body;
        public DateTime Date, Received;
        public bool Important;
        public List<Tuple<string, string, long>> Attachments = new List<Tuple<string, string, long>>();

        public static Mail Load(string mailbox, string file)
        {
            var msg = MimeMessage.Load(file);
            var mail = new Mail
            {
                Uid = Server.Hex(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(mailbox + "/" + Path.GetFileName(file)))).Substring(0, 16).ToLowerInvariant(),
                Mailbox = mailbox, File = file, Subject = msg.Subject ?? "",
                From = Names(msg.From), To = Names(msg.To),
                Body = msg.TextBody ?? System.Text.RegularExpressions.Regex.Replace(msg.HtmlBody ?? "", "<[^>]*>", " "),
                Date = msg.Date == DateTimeOffset.MinValue ? System.IO.File.GetLastWriteTime(file) : msg.Date.DateTime,
                Important = msg.Importance == MessageImportance.High || msg.XPriority < XMessagePriority.Normal
            };
            // The archive received the mail on the date of its first Received header, else of its Date header.
            string received = msg.Headers[HeaderId.Received];
            mail.Received = received != null && DateUtils.TryParse(received.Substring(received.LastIndexOf(';') + 1), out var at) ? at.DateTime : mail.Date;
            foreach (var part in msg.Attachments.OfType<MimePart>())
            {
                using (var ms = new MemoryStream())
                {
                    part.Content?.DecodeTo(ms);
                    mail.Attachments.Add(Tuple.Create(part.ContentType.Name ?? part.FileName ?? "", part.FileName ?? part.ContentType.Name ?? "", ms.Length));
                }
            }
            return mail;
        }

        static string Names(InternetAddressList list)
        {
            return string.Join(", ", list.Mailboxes.Select(m => string.IsNullOrEmpty(m.Name) ? m.Address : m.Name + " <" + m.Address + ">"));
        }
    }

    /// <summary>
    /// The server. Every public member is for tests and the console: the address, the captcha
    /// code asked of an account, expiring every session, changing a role, and a transfer address
    /// to which every request is redirected.
    /// </summary>
    public class Server : IDisposable
    {
        class Session { public string Account, Xsrf; public Dictionary<string, string> Tokens = new Dictionary<string, string>(); }
        class Reply { public int Status = 200; public string Type = "application/json", Body = ""; }

        const string Cookie = "MASESSID", Adv = "_search[advancedSearch][";
        readonly object gate = new object();
        readonly HttpListener listener = new HttpListener();
        readonly string dataDir, transferAtStart;
        Data data;
        List<Mail> mails;
        List<string> mailboxes;
        readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        readonly Dictionary<string, int> failures = new Dictionary<string, int>();
        readonly Dictionary<string, string> captchas = new Dictionary<string, string>();
        readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();
        /// <summary>The mailbox each inquirer chose to see, kept for the account beyond its sessions.</summary>
        readonly Dictionary<string, string> shown = new Dictionary<string, string>();

        public string Url { get; }
        public int Port { get; }
        /// <summary>When set (http://host:port), every request is answered 302 to the same path there.</summary>
        public string TransferTo { get; set; }

        public Server(int port, string dataDir, string transferTo = null)
        {
            this.dataDir = dataDir;
            transferAtStart = transferTo;
            Reset();
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(Loop);
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: mono ArchiveServer.exe <port> <dataDir> [transferTo]");
                Environment.Exit(1);
            }
            var server = new Server(int.Parse(args[0]), args[1], args.Length > 2 ? args[2] : null);
            Console.WriteLine("Mail archive server listening on " + server.Url + (server.TransferTo == null ? "" : ", transferring every request to " + server.TransferTo));
            Console.WriteLine("Type 'expire' to end every session.");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() != "expire") continue;
                server.ExpireSessions();
                Console.WriteLine("Every session has ended.");
            }
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Reloads the data folder and forgets every session, failure, captcha and token.</summary>
        public void Reset()
        {
            lock (gate)
            {
                data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(Path.Combine(dataDir, "users.json")));
                mailboxes = Directory.GetDirectories(dataDir).Select(Path.GetFileName).OrderBy(d => d).ToList();
                mails = mailboxes.SelectMany(b => Directory.GetFiles(Path.Combine(dataDir, b), "*.eml").Select(f => Mail.Load(b, f))).ToList();
                sessions.Clear(); failures.Clear(); captchas.Clear(); refreshTokens.Clear(); shown.Clear();
                TransferTo = transferAtStart;
            }
        }

        /// <summary>Every session ends; the next request of the add-in finds itself signed out.</summary>
        public void ExpireSessions() { lock (gate) sessions.Clear(); }

        /// <summary>The captcha code the account must send now, or null.</summary>
        public string CaptchaFor(string account) { lock (gate) return captchas.TryGetValue(account, out var c) ? c : null; }

        /// <summary>Makes the account an end user (dataType null) or an inquirer with "A" or "E" and its mailboxes.</summary>
        public void SetRole(string account, string dataType, params string[] permitted)
        {
            lock (gate)
            {
                var u = data.Users.First(x => x.Account == account);
                u.Data = dataType;
                u.Mailboxes = permitted.ToList();
            }
        }

        public void Dispose() { listener.Close(); }

        async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch { return; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            var res = ctx.Response;
            try
            {
                Reply reply;
                string transfer = TransferTo;
                if (transfer != null)
                {
                    reply = new Reply { Status = 302, Type = "text/plain" };
                    res.AddHeader("Location", transfer.TrimEnd('/') + ctx.Request.Url.PathAndQuery);
                }
                else
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (gate)
                    {
                        var id = ctx.Request.Cookies[Cookie]?.Value;
                        if (id == null || !sessions.TryGetValue(id, out var s))
                        {
                            id = Guid.NewGuid().ToString("N");
                            sessions[id] = s = new Session();
                            res.AppendCookie(new Cookie(Cookie, id, "/"));
                        }
                        reply = Route(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, Form(body), s);
                    }
                }
                var bytes = Encoding.UTF8.GetBytes(reply.Body);
                res.StatusCode = reply.Status;
                res.ContentType = reply.Type + "; charset=utf-8";
                res.ContentLength64 = bytes.Length;
                res.OutputStream.Write(bytes, 0, bytes.Length);
                res.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                try { res.StatusCode = 500; res.Close(); } catch { }
            }
        }

        Reply Route(string method, string path, Dictionary<string, string> f, Session s)
        {
            var user = s.Account == null ? null : data.Users.FirstOrDefault(u => u.Account == s.Account);
            var parts = path.Split('/');
            if (method == "GET" && path == "/version")
                return Json(new JObject { ["info"] = Encrypt("{\"version\":\"7.1.0\"}") });
            if (method == "GET" && parts.Length == 3 && parts[1] == "oauth" && data.OAuth.TryGetValue(parts[2], out var oauthAccount))
            {
                // The provider's consent is taken as given: the token signs in the user mapped to it.
                string token = parts[2] + "-" + Guid.NewGuid().ToString("N");
                refreshTokens[token] = parts[2] + "|" + oauthAccount;
                return Text(token);
            }
            if (method == "POST" && path == "/sources/load_id/0")
                return user == null ? Fail("Not signed in") : Json(new JArray(Find(user, f).Select(m => new JObject { ["uid"] = m.Uid, ["subject"] = m.Subject })));
            if (method == "GET" && parts.Length == 5 && parts[1] == "source" && parts[3] == "check" && user != null)
            {
                var mail = mails.FirstOrDefault(m => m.Uid == parts[2] && Permitted(user).Contains(m.Mailbox));
                if (mail == null) return new Reply { Status = 404, Body = "" };
                string token = Guid.NewGuid().ToString("N");
                s.Tokens[token] = mail.Uid;
                return Text(token);
            }
            if (method == "GET" && parts.Length == 5 && parts[1] == "source" && parts[2] == "preview" && user != null && s.Tokens.TryGetValue(parts[4], out var uid))
            {
                s.Tokens.Remove(parts[4]);
                return Text(File.ReadAllText(mails.First(m => m.Uid == uid).File), "message/rfc822");
            }
            if (method != "POST" || path != "/ajax/ajax.php")
                return new Reply { Status = user == null && parts[1] == "source" ? 403 : 404, Type = "text/plain", Body = "Not found" };

            switch (Get(f, "api") + "/" + Get(f, "runtype"))
            {
                case "login/isLogin":
                    return user == null ? Fail("Not signed in") : Ok();
                case "login/getXsrfToken":
                    s.Xsrf = Guid.NewGuid().ToString("N");
                    return Json(s.Xsrf);
                case "login/isNeedRecaptcha":
                    string code = CaptchaFor(Get(f, "acc") ?? "");
                    return Json(code == null ? new JObject() : new JObject { ["captchaImage"] = Png(code) });
                case "login/signIn":
                    return SignIn(s, f);
                case "login/logout":
                    s.Account = null;
                    return Ok();
                case "login/loadOauthUrl":
                    string type = Get(f, "data[type]");
                    return type != null && data.OAuth.ContainsKey(type) ? Json(new JObject { ["url"] = Url + "/oauth/" + type }) : Fail("OAuth is not available for '" + type + "'");
                case "login/changeFilter":
                    if (user == null || user.Data == null || Get(f, "data[type]") != "account" || !Permitted(user).Contains(Get(f, "data[pattem]")))
                        return Fail("No permission to show this mailbox");
                    shown[user.Account] = Get(f, "data[pattem]");
                    return Ok();
                case "maMail/loadBasicSettings":
                    return Json(new JObject { ["searchDateRange"] = data.SearchDateRange });
                case "maMail/mailAction":
                    if (user == null) return Fail("Not signed in");
                    if (Get(f, "type") != "LOAD") return Fail("Unknown action");
                    var found = Find(user, f).ToList();
                    int rows = int.TryParse(Get(f, "rows"), out int r) && r > 0 ? r : Math.Max(found.Count, 1);
                    int page = int.TryParse(Get(f, "page"), out int p) && p > 0 ? p : 1;
                    return Json(new JObject
                    {
                        ["rows"] = new JArray(found.Skip((int)Math.Min(int.MaxValue, (long)(page - 1) * rows)).Take(rows).Select(m => new JObject
                        {
                            ["uid"] = m.Uid, ["subject"] = m.Subject, ["from"] = m.From, ["to"] = m.To, ["date"] = m.Date.ToString("yyyy-MM-dd HH:mm:ss")
                        })),
                        ["page"] = page,
                        ["total"] = (found.Count + rows - 1) / rows,
                        ["records"] = found.Count
                    });
            }
            return Fail("Unknown request");
        }

        /// <summary>
        /// Password (with the xsrf token, and the captcha once three passwords failed), refresh
        /// token, or no credentials: the session as it is.
        /// </summary>
        Reply SignIn(Session s, Dictionary<string, string> f)
        {
            string login = Get(f, "login"), token = Get(f, "refresh_token");
            if (token != null)
            {
                if (!refreshTokens.TryGetValue(token, out var t) || t.Split('|')[0] != Get(f, "oauth_type"))
                    return Json(new JObject { ["rs"] = "FAILED", ["code"] = "invalid_grant", ["msg"] = "The refresh token is not valid" });
                return SignedIn(s, t.Split('|')[1]);
            }
            if (login == null)
                return s.Account == null ? Fail("Not signed in") : SignedIn(s, s.Account);
            if (s.Xsrf == null || Get(f, "xsrfToken") != s.Xsrf)
                return Fail("Invalid xsrf token");
            if (captchas.TryGetValue(login, out var code) && !string.Equals(code, Get(f, "captchaCode"), StringComparison.OrdinalIgnoreCase))
                return Captcha(login);
            var user = data.Users.FirstOrDefault(u => u.Account == login);
            if (user == null || Decrypt(Get(f, "passwd")) != user.Password)
            {
                failures[login] = failures.TryGetValue(login, out int n) ? n + 1 : 1;
                return failures[login] >= 3 ? Captcha(login) : Fail("Wrong account or password");
            }
            failures.Remove(login);
            captchas.Remove(login);
            return SignedIn(s, login);
        }

        Reply SignedIn(Session s, string account)
        {
            s.Account = account;
            var user = data.Users.First(u => u.Account == account);
            var answer = new JObject { ["rs"] = "OK", ["account"] = account };
            if (user.Data != null)
            {
                answer["filter"] = new JObject
                {
                    ["current"] = new JObject { ["type"] = "account", ["pattem"] = new JObject { ["account"] = Shown(user) } },
                    ["data"] = new JObject { ["type"] = user.Data, ["pattem"] = user.Data == "E" ? string.Join(",", user.Mailboxes) : "" }
                };
            }
            return Json(answer);
        }

        Reply Captcha(string account)
        {
            const string letters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            var rnd = new Random();
            string code = new string(Enumerable.Range(0, 4).Select(i => letters[rnd.Next(letters.Length)]).ToArray());
            captchas[account] = code;
            Console.WriteLine("Captcha for " + account + ": " + code);
            return Json(new JObject { ["rs"] = "FAILED", ["msg"] = "Captcha required", ["captchaImage"] = Png(code) });
        }

        static string Png(string code)
        {
            var rnd = new Random();
            using (var bmp = new Bitmap(120, 40))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.White);
                for (int i = 0; i < 6; i++) g.DrawLine(Pens.LightGray, rnd.Next(120), rnd.Next(40), rnd.Next(120), rnd.Next(40));
                g.DrawString(code, font, Brushes.DarkBlue, 10, 4);
                bmp.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>The mailboxes the user may see: his own, every one (A) or the listed ones (E).</summary>
        List<string> Permitted(User u)
        {
            return u.Data == null ? new List<string> { u.Mailbox ?? u.Account } : u.Data == "A" ? mailboxes : u.Mailboxes;
        }

        /// <summary>The mailbox shown to the account; a mailbox no longer permitted falls back to the first permitted one.</summary>
        string Shown(User u)
        {
            var permitted = Permitted(u);
            if (!shown.TryGetValue(u.Account, out var box) || !permitted.Contains(box)) shown[u.Account] = box = permitted.FirstOrDefault() ?? "";
            return box;
        }

        /// <summary>The shown mailbox's mails that match the list fields, newest first by the chosen date type.</summary>
        IEnumerable<Mail> Find(User u, Dictionary<string, string> f)
        {
            string box = Shown(u);
            Func<Mail, DateTime> date = m => Get(f, "dateType") == "receipt_date" ? m.Received : m.Date;
            var q = mails.Where(m => m.Mailbox == box);
            if (DateTime.TryParseExact(Get(f, "headerStartDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var start))
                q = q.Where(m => date(m) >= start);
            if (DateTime.TryParseExact(Get(f, "headerEndDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var end))
                q = q.Where(m => date(m) < end.AddDays(1));
            q = Has(q, Get(f, "_search[keyword]"), m => m.Subject + "\n" + m.From + "\n" + m.To + "\n" + m.Body);
            q = Has(q, Get(f, Adv + "sender]"), m => m.From);
            q = Has(q, Get(f, Adv + "recipient]"), m => m.To);
            q = Has(q, Get(f, Adv + "subject]"), m => m.Subject);
            q = Has(q, Get(f, Adv + "mailContent]"), m => m.Body);
            q = Has(q, Get(f, Adv + "attachmentName]"), m => string.Join("\n", m.Attachments.Select(a => a.Item1)));
            q = Has(q, Get(f, Adv + "attachmentFileName]"), m => string.Join("\n", m.Attachments.Select(a => a.Item2)));
            if (Get(f, Adv + "hasAttach]") == "true") q = q.Where(m => m.Attachments.Count > 0);
            if (Get(f, Adv + "hasImportant]") == "true") q = q.Where(m => m.Important);
            if (double.TryParse(Get(f, Adv + "attachmentSize][size]"), NumberStyles.Float, CultureInfo.InvariantCulture, out double size))
            {
                string unit = Get(f, Adv + "attachmentSize][unit]");
                double limit = size * (unit == "bytes" ? 1 : unit == "kb" ? 1024 : 1024 * 1024);
                bool less = Get(f, Adv + "attachmentSize][than]") == "<";
                q = q.Where(m => m.Attachments.Any(a => less ? a.Item3 < limit : a.Item3 > limit));
            }
            return q.OrderByDescending(date);
        }

        static IEnumerable<Mail> Has(IEnumerable<Mail> q, string text, Func<Mail, string> field)
        {
            return string.IsNullOrWhiteSpace(text) ? q : q.Where(m => field(m).IndexOf(text.Trim(), StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>A form body; a key sent twice keeps its last value.</summary>
        static Dictionary<string, string> Form(string body)
        {
            var f = new Dictionary<string, string>();
            foreach (var pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = pair.Split(new[] { '=' }, 2);
                f[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
            return f;
        }

        static string Get(Dictionary<string, string> f, string key) { return f.TryGetValue(key, out var v) ? v : null; }
        static Reply Json(JToken j) { return new Reply { Body = j.ToString(Formatting.None) }; }
        static Reply Text(string text, string type = "text/plain") { return new Reply { Type = type, Body = text }; }
        static Reply Ok() { return Json(new JObject { ["rs"] = "OK" }); }
        static Reply Fail(string msg) { return Json(new JObject { ["rs"] = "FAILED", ["msg"] = msg }); }

        /// <summary>The add-in's EncryptUtil form: Base64 of the lowercase hex of AES-CBC/PKCS7.</summary>
        string Encrypt(string text)
        {
            using (var aes = Aes())
            {
                var plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(Encoding.ASCII.GetBytes(Hex(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length)).ToLowerInvariant()));
            }
        }

        string Decrypt(string text)
        {
            try
            {
                using (var aes = Aes())
                {
                    var cipher = FromHex(Encoding.ASCII.GetString(Convert.FromBase64String(text)));
                    return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        Aes Aes()
        {
            var aes = System.Security.Cryptography.Aes.Create();
            aes.Key = FromHex(data.AesKey);
            aes.IV = FromHex(data.AesIv);
            return aes;
        }

        internal static string Hex(byte[] b) { return BitConverter.ToString(b).Replace("-", ""); }
        static byte[] FromHex(string s) { return Enumerable.Range(0, s.Length / 2).Select(i => Convert.ToByte(s.Substring(i * 2, 2), 16)).ToArray(); }
    }
}

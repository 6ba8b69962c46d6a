/*
 * Wraps one shared HttpClient that talks to a single server, posting form-encoded requests (mostly
 * to a default ajax endpoint) and parsing the JSON replies with Newtonsoft. The constructor sets
 * process-wide TLS and certificate rules and attaches identifying headers to every request, and
 * GetInstance hands out one lazily created instance. DoLoginAsync may first fetch the server
 * version and an xsrf token, then signs in; after a successful sign-in it calls LoadFilterAsync
 * and GetSearchDateRange and writes their results onto the Acc it was given. Other methods load
 * mail lists, ID lists and eml sources, switch filters, and fetch OAuth URLs and captcha images.
 * Some helpers rethrow a PluginException.ServerTransferException so that DoLoginAsync can map it
 * to SERVER_TRANSFORM, while most other failures are logged and turned into null, false, "0" or
 * LOGOUT.
 */
using Newtonsoft.Json.Linq;
using OutlookAddIn2010.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace OutlookAddIn2010.Class
{
    /// <summary>
    /// Instances come from GetInstance; the constructor is internal.
    /// </summary>
    class HttpBase : IDisposable
    {
        /// <summary>
        /// Created once in the constructor and used by every request method. It owns its handler
        /// chain, so disposing it releases the handlers too.
        /// </summary>
        private readonly HttpClient http;

        /// <summary>
        /// Set on the first GetInstance call. Later calls return this same object, and the url they
        /// pass is not used.
        /// </summary>
        private static HttpBase httpBase;

        /// <summary>
        /// Results of DoLoginAsync. LOGIN is for a first sign-in or unchanged permissions.
        /// LOGIN_FAILED_CAPTCHA is for a FAILED reply carrying captchaImage. LOGIN_OAUTH_FAILED is
        /// for a failed refresh-token sign-in. PermissionChanged is for a re-login whose filter
        /// data differs. SERVER_TRANSFORM is for a ServerTransferException. LOGOUT covers every
        /// other outcome.
        /// </summary>
        public enum LOGIN_STATUS { LOGIN, LOGIN_FAILED_CAPTCHA, LOGIN_OAUTH_FAILED, LOGOUT, PermissionChanged, SERVER_TRANSFORM }

        /// <summary>
        /// LoadOauthUrl sends these to the server as "google" and "office365".
        /// </summary>
        public enum OAUTH { GOOGLE, OFFICE }

        /// <summary>
        /// CheckOnline invokes this when it catches a server transfer; it is assigned outside this
        /// class.
        /// </summary>
        public static Action MaListClose;

        internal HttpBase(Uri url)
        {
            component = new Component();

            // This replaces the validation callback for the whole process, not just this client. A
            // server certificate is accepted only when the platform reports no SSL policy errors
            // at all.
            ServicePointManager.ServerCertificateValidationCallback = delegate (
                object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };

            // This is also process-wide: only TLS 1.2 is offered for later connections.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // With cookies on, cookies the server sets are stored in this handler and sent back
            // with later requests from this client. LoadFilterAsync posts signIn without
            // credentials and depends on this.
            HttpClientHandler handler = new HttpClientHandler() { UseCookies = true };

            // The true argument makes the client dispose HttpHandler and the inner handler with
            // it. The timeout is read from config in seconds, so a value of 30 gives each request
            // 30 seconds.
            http = new HttpClient(new HttpHandler(handler), true)
            {
                BaseAddress = url,
                Timeout = TimeSpan.FromSeconds(Config.Default.ConnectionTimeout)
            };

            string mac = Utility.GetMacAddress();
            MD5 md5 = MD5.Create();

            // The MAC address and the Outlook version string are joined and encoded with the
            // system default code page before hashing, so the same machine and Outlook version
            // always produce the same header.
            byte[] preMacMd5 = System.Text.Encoding.Default.GetBytes(
                mac + Globals.ThisAddIn.Application.Version);
            // The MD5 digest is 16 bytes, so its Base64 form is always 24 characters.
            string macMd5 = Convert.ToBase64String(md5.ComputeHash(preMacMd5));

            // Default headers go out with every GET and POST this client sends.
            http.DefaultRequestHeaders.Add("MA-NUM", Config.Default.MA_NUM);
            http.DefaultRequestHeaders.Add("MAC", macMd5);
            http.DefaultRequestHeaders.Add("OS", "Windows");
            http.DefaultRequestHeaders.Add("OUTLOOK", "Outlook " + Globals.ThisAddIn.Application.Version);
            http.DefaultRequestHeaders.Add("VERSION", Utility.GetVersion());

        }

        /// <summary>
        /// Creates the instance on the first call only; the url matters only then.
        /// </summary>
        internal static HttpBase GetInstance(Uri url)
        {
            if (httpBase == null)
            {
                httpBase = new HttpBase(url);
            }

            return httpBase;
        }

        /// <summary>
        /// apiUrl is resolved against BaseAddress. This overload lets callers cancel, while the one
        /// below can only end by success, failure or the client timeout.
        /// </summary>
        internal async Task<HttpResponseMessage> PostAsync(FormUrlEncodedContent content, CancellationToken cancellationToken, string apiUrl = "/ajax/ajax.php")
        {
            return await http.PostAsync(apiUrl, content, cancellationToken);
        }

        internal async Task<HttpResponseMessage> PostAsync(FormUrlEncodedContent content, string apiUrl = "/ajax/ajax.php")
        {
            return await http.PostAsync(apiUrl, content);
        }

        #region Login
        /// <summary>
        /// Asks the server whether the current session is still signed in. It returns true only for
        /// a 2xx reply whose JSON has rs equal to "OK".
        /// </summary>
        internal async Task<bool> CheckOnline()
        {
            try
            {
                var response = await PostAsync(
                    new FormUrlEncodedContent(
                        new List<KeyValuePair<string, string>>() {
                            new KeyValuePair<string, string>("api", "login"),
                            new KeyValuePair<string, string>("runtype", "isLogin") }));

                if (response.IsSuccessStatusCode)
                {
                    JObject result = JObject.Parse(await response.Content.ReadAsStringAsync());
                    // Checking Property first makes a reply without rs return false instead of
                    // throwing.
                    if (result.Property("rs") != null && result["rs"].ToString() == "OK")
                    {
                        return true;
                    }
                }

                return false;
            }
            catch(PluginException.ServerTransferException)
            {
                // On a server transfer, the callback is run before returning false.
                MaListClose();
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure, including a non-JSON body, is logged and reported as offline.
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);

                return false;
            }
        }

        /// <summary>
        /// With isFirst true, the server's filter is copied onto acc. With isFirst false, it is
        /// compared with the values acc already holds to detect permission changes.
        /// </summary>
        internal async Task<LOGIN_STATUS> DoLoginAsync(Acc acc, bool isFirst)
        {
            try
            {
                FormUrlEncodedContent content;
                // OAuth sign-in needs both a refresh token and an OAuth type. This path skips the
                // version check, xsrf token and captcha.
                if (acc.RefreshToken != null && acc.OAuthType != null)
                {
                    content = new FormUrlEncodedContent(
                        new List<KeyValuePair<string, string>>() {
                            new KeyValuePair<string, string>("api", "login"),
                            new KeyValuePair<string, string>("runtype", "signIn"),
                            new KeyValuePair<string, string>("refresh_token", acc.RefreshToken),
                            new KeyValuePair<string, string>("oauth_type", acc.OAuthType),
                            new KeyValuePair<string, string>("isFirst", isFirst.ToString())
                        });

                }
                else
                {
                    List<KeyValuePair<string, string>> dic = new List<KeyValuePair<string, string>>() {
                        new KeyValuePair<string, string>("api", "login"),
                        new KeyValuePair<string, string>("runtype", "signIn"),
                        new KeyValuePair<string, string>("login", acc.Account),
                        new KeyValuePair<string, string>("passwd", acc.Password),
                        new KeyValuePair<string, string>("isFirst", isFirst.ToString()) };

                    // The version is stored on acc as a side effect, even if the login later
                    // fails.
                    acc.ApiVersion = await GetVersion();

                    if (Utility.ApiVersionCompareTo(acc.ApiVersion, "7.0.2.1") > 0)
                    {
                        // GetXsrfToken has no catch of its own, so a failure here ends in the
                        // outer catch and LOGOUT.
                        string token = await GetXsrfToken();
                        // An empty or whitespace token, which GetXsrfToken also returns on a
                        // non-2xx reply, means the field is left out.
                        if (token.Trim().Length != 0)
                        {
                            dic.Add(new KeyValuePair<string, string>("xsrfToken", token));
                        }
                    }

                    // The captcha code is added only when the caller has filled one in.
                    if (acc.Captcha != null && acc.Captcha.Length > 0)
                    {   
                        dic.Add(new KeyValuePair<string, string>("captchaCode", acc.Captcha));                        
                    }

                    content = new FormUrlEncodedContent(dic);                    
                }

                var response = await PostAsync(content);

                // IsLogin is cleared before the reply is read, so every result other than rs "OK"
                // leaves the account marked as signed out.
                acc.IsLogin = false;

                if (response.IsSuccessStatusCode)
                {
                    
                    JObject result = JObject.Parse(response.Content.ReadAsStringAsync().Result);

                    if ((result.Property("rs") != null && result["rs"].ToString() == "OK"))
                    {
                        acc.IsLogin = true;

                        // The server's account name is taken only on a first login where the
                        // caller had none, for example an OAuth sign-in.
                        if (isFirst && acc.Account == null && result.Property("account") != null)
                        {
                            acc.Account = result["account"].ToString();
                        }

                        // LoadFilterAsync posts signIn again without credentials and relies on the
                        // session just set up. Its null result means failure and ends the login as
                        // LOGOUT.
                        Dictionary<string, object> dic = await LoadFilterAsync();
                        if (dic == null)
                        { return LOGIN_STATUS.LOGOUT; }

                        LOGIN_STATUS loginStatus = LOGIN_STATUS.LOGOUT;

                        if (isFirst)
                        {
                            // An empty dictionary means the server sent no filter object, so the
                            // account is treated as not an inquirer.
                            if (dic.Count == 0)
                            {
                                acc.IsInquirer = false;
                            }
                            else
                            {
                                acc.IsInquirer = true;
                                // These keys exist whenever the dictionary is non-empty, because
                                // LoadFilterAsync adds all four together.
                                acc.FilterType = (string)dic["FilterType"];
                                acc.FilterPattem = (Dictionary<string, string>)dic["FilterPattem"];
                                acc.DataType = (string)dic["DataType"];
                                acc.DataPattem = (string)dic["DataPattem"];
                            }
                            loginStatus = LOGIN_STATUS.LOGIN;
                        }
                        else
                        {
                            // The clone holds the fresh values, so they can be compared with acc's
                            // current values before acc is overwritten.
                            Acc accNow = acc.Clone();

                            if (dic.Count == 0)
                            {
                                accNow.IsInquirer = false;
                            }
                            else
                            {
                                accNow.IsInquirer = true;
                                accNow.DataType = (string)dic["DataType"];
                                accNow.DataPattem = (string)dic["DataPattem"];
                            }

                            // PermissionChanged only when one of the branches below changes the
                            // account; otherwise the caller's request goes on.
                            loginStatus = LOGIN_STATUS.PermissionChanged;

                            // Checks run in order: inquirer flag, then DataType, then DataPattem,
                            // and the first difference wins. For example, an inquirer whose
                            // DataType was "a" and is now "b" takes the DataType branch, gets all
                            // four fields refreshed, and the result is PermissionChanged.
                            if (acc.IsInquirer != accNow.IsInquirer)
                            {
                                if (accNow.IsInquirer)
                                {
                                    acc.IsInquirer = true;
                                    acc.FilterType = (string)dic["FilterType"];
                                    acc.FilterPattem = (Dictionary<string, string>)dic["FilterPattem"];
                                    acc.DataType = accNow.DataType;
                                    acc.DataPattem = accNow.DataPattem;
                                }
                                else
                                {
                                    // Losing the inquirer role clears all four filter fields.
                                    acc.IsInquirer = false;
                                    acc.FilterType = null;
                                    acc.FilterPattem = null;
                                    acc.DataType = null;
                                    acc.DataPattem = null;

                                }
                            }
                            else if (acc.DataType != accNow.DataType)
                            {
                                acc.FilterType = (string)dic["FilterType"];
                                acc.FilterPattem = (Dictionary<string, string>)dic["FilterPattem"];
                                acc.DataType = accNow.DataType;
                                acc.DataPattem = accNow.DataPattem;
                            }
                            else if (acc.DataPattem != accNow.DataPattem)
                            {
                                acc.FilterType = (string)dic["FilterType"];
                                acc.FilterPattem = (Dictionary<string, string>)dic["FilterPattem"];
                                acc.DataType = accNow.DataType;
                                acc.DataPattem = accNow.DataPattem;
                            }
                            else
                            {
                                // FilterType and FilterPattem are not compared, so a change only
                                // in them leaves acc as it was and returns LOGIN.
                                loginStatus = LOGIN_STATUS.LOGIN;
                            }
                        }

                        // 检索缓存目录
                        string baseDir = Config.Default.CACHE_EML_DIR;
                        // The role chooses a separate cache folder, so switching role does not mix
                        // cached eml files.
                        string role = acc.IsInquirer ? "inquirer" : "enduser";
                        // For example, with Host "h", Account "a" and an inquirer role, the folder
                        // is baseDir\h\inquirer\a. A null Host or Account makes Path.Combine
                        // throw, and the outer catch turns that into LOGOUT.
                        acc.CacheEmlDir = System.IO.Path.Combine(baseDir, acc.Host, role, acc.Account);

                        // 检索搜索范围
                        acc.SearchDateRange = await GetSearchDateRange();

                        // PermissionChanged or LOGIN is returned only after the cache folder and
                        // search range are set.
                        return loginStatus;
                    }

                    // This check runs before the OAuth branch, so a refresh-token login that comes
                    // back with a captchaImage also reports LOGIN_FAILED_CAPTCHA.
                    if (result.Property("rs") != null && result["rs"].ToString() == "FAILED" && result.Property("captchaImage") != null)
                    {
                        return LOGIN_STATUS.LOGIN_FAILED_CAPTCHA;
                    }

                    // OAuth error details are filled only from the fields present. Callers must
                    // allow code or msg to be absent on OAuthLoginErrorInfo.
                    if(acc.RefreshToken != null && result.Property("rs") != null && result["rs"].ToString() == "FAILED")
                    {
                        // Oauth login fail
                        acc.OAuthLoginErrorInfo = new ExpandoObject();

                        if (result.Property("code") != null)
                        {
                            // OAuthLoginErrorInfo is a dynamic ExpandoObject, so code and msg
                            // exist as members only when they are assigned here.
                            acc.OAuthLoginErrorInfo.code = result["code"].ToString();
                        }

                        if(result.Property("msg") != null)
                        {
                            acc.OAuthLoginErrorInfo.msg = result["msg"].ToString();
                        }

                        return LOGIN_STATUS.LOGIN_OAUTH_FAILED;
                    }
                }
                
                // Reached on a non-2xx reply, or on a reply whose rs is missing or is neither
                // handled case.
                return LOGIN_STATUS.LOGOUT;
            }
            catch (PluginException.ServerTransferException)
            {
                // The transfer can come from either PostAsync or the rethrows in LoadFilterAsync
                // and GetSearchDateRange.
                return LOGIN_STATUS.SERVER_TRANSFORM;
            }
            catch (Exception ex)
            {
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);

                return LOGIN_STATUS.LOGOUT;
            }
            
        }

        /// <summary>
        /// Logout counts as successful if rs is "OK" or a logout field parses as true.
        /// </summary>
        internal async Task<bool> DoLogoutAsync()
        {
            try
            {
                var response = await PostAsync(
                    new FormUrlEncodedContent(
                        new List<KeyValuePair<string, string>>() {
                            new KeyValuePair<string, string>("api", "login"),
                            new KeyValuePair<string, string>("runtype", "logout") }));

                if (response.IsSuccessStatusCode)
                {
                    JObject result = JObject.Parse(await response.Content.ReadAsStringAsync());

                    if ((result.Property("rs") != null && result["rs"].ToString() == "OK") ||
                        (result.Property("logout") != null && bool.Parse(result["logout"].ToString())))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);

                return false;
            }
            
        }
        #endregion

        #region OAuth
        /// <summary>
        /// Returns the provider's sign-in URL, or null when the server sends none or the call
        /// fails. A server transfer is passed up to the caller.
        /// </summary>
        internal async Task<string> LoadOauthUrl(OAUTH type)
        {
            try
            {
                // An enum value outside the two cases is sent as an empty type.
                string strType = "";

                switch (type)
                {
                    case OAUTH.GOOGLE:
                        strType = "google";
                        break;
                    case OAUTH.OFFICE:
                        strType = "office365";
                        break;
                }

                var response = await PostAsync(
                    new FormUrlEncodedContent(new List<KeyValuePair<string, string>>() {
                        new KeyValuePair<string, string>("api", "login"),
                        new KeyValuePair<string, string>("runtype", "loadOauthUrl"),
                        new KeyValuePair<string, string>("data[type]", strType) }));

                if (response.IsSuccessStatusCode)
                {
                    JObject result = JObject.Parse(await response.Content.ReadAsStringAsync());

                    // A url field wins even if rs says otherwise.
                    if (result.Property("url") != null)
                    {
                        return result["url"].ToString();
                    }
                    else if (result.Property("rs") != null && result["rs"].ToString() == "FAILED" && result.Property("msg") != null)
                    {
                        // OAuth is not available
                        MaLog.Log(result["msg"].ToString());
                        return null;
                    }
                }

                return null;
            }
            catch (PluginException.ServerTransferException)
            {
                throw;
            }
            catch (Exception ex)
            {
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);

                return null;
            }
        }
        #endregion

        /// <summary>
        /// Returns null on failure, an empty dictionary when the reply has no filter, and otherwise
        /// exactly the four keys FilterType, FilterPattem, DataType and DataPattem.
        /// </summary>
        internal async Task<Dictionary<string, object>> LoadFilterAsync()
        {
            try
            {
                var response = await PostAsync(
                    new FormUrlEncodedContent(
                        new List<KeyValuePair<string, string>>() {
                            new KeyValuePair<string, string>("api", "login"),
                            new KeyValuePair<string, string>("runtype", "signIn")
                        }));

                if (response.IsSuccessStatusCode)
                {
                    JObject result = JObject.Parse(await response.Content.ReadAsStringAsync());

                    if (result.Property("rs") != null && result["rs"].ToString() == "OK")
                    {
                        Dictionary<string, object> dic = new Dictionary<string, object>();

                        if (result.Property("filter") != null)
                        {
                            // Every nested field must be present. A missing one yields a null
                            // token, whose ToString throws, and the catch below then returns null.
                            dic.Add("FilterType", result["filter"]["current"]["type"].ToString());
                            // Only the pattern for the current type is kept. For example, type "x"
                            // with pattem {"x":"p","y":"q"} becomes {"x":"p"}.
                            dic.Add("FilterPattem", new Dictionary<string, string>
                            {
                                {result["filter"]["current"]["type"].ToString(), result
                                    ["filter"]["current"]["pattem"]
                                    [result["filter"]["current"]["type"].ToString()].ToString()}
                            });
                            dic.Add("DataType", result["filter"]["data"]["type"].ToString());
                            dic.Add("DataPattem", result["filter"]["data"]["pattem"].ToString());
                        }

                        return dic;
                    }
                }

                return null;
            }
            catch (PluginException.ServerTransferException)
            {
                // A transfer reaches DoLoginAsync, which reports SERVER_TRANSFORM.
                throw;
            }
            catch (Exception ex)
            {
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);

                return null;
            }
            
        }        

        /// <summary>
        /// Starts from the configured default and replaces it only when the server sends a value
        /// that parses as an int. For example, "30" gives 30, while "abc" keeps the default.
        /// </summary>
        internal async Task<int> GetSearchDateRange()
        {
            // 设置默认值
            int searchDateRange = Config.Default.SearchDateRange;
            try
            {
                var response = await PostAsync(
                            new FormUrlEncodedContent(
                                new List<KeyValuePair<string, string>>() {
                                    new KeyValuePair<string, string>("api", "maMail"),
                                    new KeyValuePair<string, string>("runtype", "loadBasicSettings")
                                }));

                if (response.IsSuccessStatusCode)
                {
                    JObject result = JObject.Parse(await response.Content.ReadAsStringAsync());

                    if (result.Property("searchDateRange") != null)
                    {
                        if (int.TryParse(result["searchDateRange"].ToString(), out int range))
                            searchDateRange = range;
                    }                    
                }

                return searchDateRange;
            }
            catch (PluginException.ServerTransferException)
            {
                throw;
            }
            catch (Exception ex)
            {
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);

                return searchDateRange;
            }
        }

        /// <summary>
        /// Fixed fields come first, then the caller's content, then the advanced fields. The list
        /// keeps duplicate keys, so all of them are sent. There is no catch here, so network,
        /// cancellation and JSON errors reach the caller.
        /// </summary>
        internal async Task<JObject> LoadMailListDataAsync(Dictionary<string,string> content, Dictionary<string, string> MailListAdvancedContent, CancellationToken cancellationToken)
        {
            List<KeyValuePair<string, string>> dic = new List<KeyValuePair<string, string>>() {
                new KeyValuePair<string, string>("api", "maMail"),
                new KeyValuePair<string, string>("runtype", "mailAction"),
                new KeyValuePair<string, string>("type", "LOAD"),
                new KeyValuePair<string, string>("nd", "outlook_dev"),
                new KeyValuePair<string, string>("rows", "10000") };

            foreach (var item in content)
            {
                dic.Add(new KeyValuePair<string, string>(item.Key, item.Value));
            }

            foreach (var item in MailListAdvancedContent)
            {
                dic.Add(new KeyValuePair<string, string>(item.Key, item.Value));
            }

            var response = await PostAsync(new FormUrlEncodedContent(dic), cancellationToken);
            
            if (response.IsSuccessStatusCode)
            {
                JObject result = JObject.Parse(await response.Content.ReadAsStringAsync());

                // A reply without rows returns null even when the status code was 2xx.
                if(result.Property("rows") != null)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Asks the server to change the current filter to the given type and pattern. It returns
        /// true only when rs is "OK"; exceptions and cancellation propagate to the caller.
        /// </summary>
        internal async Task<bool> SwitchRolesAsync(string type, string pattem, CancellationToken cancellationToken)
        {
            var response = await PostAsync(
                    new FormUrlEncodedContent(
                        new List<KeyValuePair<string, string>>() {
                            new KeyValuePair<string, string>("api", "login"),
                            new KeyValuePair<string, string>("runtype", "changeFilter"),
                            new KeyValuePair<string, string>("data[type]", type),
                            new KeyValuePair<string, string>("data[pattem]", pattem)
                        }), cancellationToken);


            if (response.IsSuccessStatusCode)
            {
                JObject result = JObject.Parse(await response.Content.ReadAsStringAsync());

                if (result.Property("rs") != null && result["rs"].ToString() == "OK")
                {                    
                    return true;                    
                }
            }

            return false;
        }

        #region Deep Search
        /// <summary>
        /// Unlike the ajax calls, no api or runtype fields are added here. The body goes only to
        /// the load_id path, and the reply must be a JSON array.
        /// </summary>
        internal async Task<JArray> LoadMailListIDsAsync(Dictionary<string, string> content, Dictionary<string,string> MailListAdvancedContent, CancellationToken cancellationToken)
        {
            List<KeyValuePair<string, string>> dic = new List<KeyValuePair<string, string>>();

            foreach (var item in content)
            {
                dic.Add(new KeyValuePair<string, string>(item.Key, item.Value));
            }

            foreach (var item in MailListAdvancedContent)
            {
                dic.Add(new KeyValuePair<string, string>(item.Key, item.Value));
            }

            var response = await PostAsync(new FormUrlEncodedContent(dic), cancellationToken, "/sources/load_id/0");

            if (response.IsSuccessStatusCode)
            {
                // Only parsing is guarded; request errors and cancellation still propagate to the
                // caller.
                try
                {
                    return JArray.Parse(await response.Content.ReadAsStringAsync());
                }
                catch (Exception ex)
                {
                    MaLog.Log(ex.Message);
                    MaLog.Log(ex.StackTrace);

                    return null;
                }                
            }
            else
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Uses two GETs. The first returns a string that becomes the last path segment of the
        /// second, and the second returns the eml text. Any failure, including a non-2xx status
        /// from EnsureSuccessStatusCode, is logged and returns null.
        /// </summary>
        internal async Task<string> DownloadMailAsync(string dir, string uid)
        {
            try
            {
                var sourceSyncResponse = await http.GetAsync(string.Format("/source/{0}/check/0", uid));
                sourceSyncResponse.EnsureSuccessStatusCode();

                string responseContent = await sourceSyncResponse.Content.ReadAsStringAsync();

                var eml = await http.GetAsync(string.Format("/source/preview/{0}/{1}", Config.Default.MA_NUM, responseContent));           

                eml.EnsureSuccessStatusCode();

                responseContent = await eml.Content.ReadAsStringAsync();             


                // Create the eml dir
                Utility.CreateDirectory(dir);

                // The file is named after the uid. For example, dir C:\c with uid 7 gives
                // C:\c\7.eml.
                string filepath = $@"{dir}\{uid}.eml";

                // StreamWriter overwrites an existing file and writes UTF-8. WriteLine adds a line
                // break after the content.
                using (System.IO.StreamWriter s = new System.IO.StreamWriter(filepath))
                {
                    s.WriteLine(responseContent);
                }

                return filepath;
            }
            catch (Exception ex)
            {
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);

                return null;
            }
        }

        /// <summary>
        /// Reads /version directly, without PostAsync. An info field is decrypted and parsed as
        /// JSON, otherwise a plain version field is used, and "0" is returned when neither is found
        /// or anything throws.
        /// </summary>
        internal async Task<string> GetVersion()
        {
            try
            {
                var response = await http.GetAsync("/version");

                if (response.IsSuccessStatusCode)
                {
                    JObject result = JObject.Parse(await response.Content.ReadAsStringAsync());

                    if (result.Property("info") != null)
                    {
                        JObject info = JObject.Parse(EncryptUtil.Decrypt(result["info"].ToString()));
                        if (info.Property("version") != null)
                        {
                            return info["version"].ToString();
                        }
                    }
                    else if (result.Property("version") != null)
                    {
                        return result["version"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);

                return "0";
            }


            return "0";
        }

        /// <summary>
        /// Strips every double quote from the body, so a JSON string reply like "t1" becomes t1. A
        /// non-2xx reply returns an empty string; network errors propagate.
        /// </summary>
        internal async Task<string> GetXsrfToken()
        {
            var response = await PostAsync(
                new FormUrlEncodedContent(new List<KeyValuePair<string, string>>() {
                        new KeyValuePair<string, string>("api", "login"),
                        new KeyValuePair<string, string>("runtype", "getXsrfToken") }));

            if (response.IsSuccessStatusCode)
            {
                return (await response.Content.ReadAsStringAsync()).Replace("\"", "");
            }

            return "";
        }

        /// <summary>
        /// Asks whether this account needs a captcha. It returns the captchaImage value, or an
        /// empty string when the field is absent or the status is not 2xx.
        /// </summary>
        internal async Task<string> GetCaptchaImage(Acc acc) {
            var response = await PostAsync(
                new FormUrlEncodedContent(new List<KeyValuePair<string, string>>() {
                        new KeyValuePair<string, string>("api", "login"),
                        new KeyValuePair<string, string>("runtype", "isNeedRecaptcha"),
                        new KeyValuePair<string, string>("acc", acc.Account) }));

            if (response.IsSuccessStatusCode)
            {
                JObject result = JObject.Parse(await response.Content.ReadAsStringAsync());

                if(result.Property("captchaImage") != null)
                {
                    return result["captchaImage"].ToString();
                }
            }

            return "";
        }

        #region IDisposable Support
        /// <summary>
        /// Created in the constructor and disposed only together with the client.
        /// </summary>
        private Component component;
        /// <summary>
        /// Makes repeated Dispose calls do nothing after the first.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// SuppressFinalize stops the finalizer from running again after an explicit dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer passes false, so managed objects that may already be finalized are left
        /// alone.
        /// </summary>
        ~HttpBase()
        {
            // 请勿更改此代码。将清理代码放入以上 Dispose(bool disposing) 中。
            Dispose(false);

        }
        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Managed members are released only on an explicit Dispose.
                if (disposing)
                {
                    // dispose managed state (managed objects).
                    component.Dispose();
                    // The client disposes its handler chain, with its connections and cookies.
                    http.Dispose();
                }

                disposed = true;
            }
        }

        #endregion
    }
}

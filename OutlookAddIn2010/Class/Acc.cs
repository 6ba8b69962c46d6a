/*
 * Holds one archive-server account: its connection settings, login state and the HttpBase session
 * that all server calls go through. Only the members without JsonIgnore (Account, Password, Host,
 * Port, ApiUrl, OAuthType, RefreshToken) are written when the account is serialized. LoginAsync,
 * LoadOauthUrl and GetCaptchaImage create Http from ApiUrl on first use; the other methods use
 * Http as it is, so one of those three must have run first. The four data methods share one flow:
 * check whether the session is online, otherwise log in again with isFirst false and retry once,
 * then report through a callback. A separate permissionChanged callback is used instead when the
 * server reports changed permissions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static OutlookAddIn2010.Class.HttpBase;
using Newtonsoft.Json;

namespace OutlookAddIn2010.Class
{
    class Acc
    {
        /// <summary>
        /// Source for the newest LoadMailListDataAsync call. Each call replaces it, so starting a
        /// new load cancels the token held by the previous one.
        /// </summary>
        [JsonIgnore]
        private CancellationTokenSource LoadMailListCancelTokenSource { get; set; }
        /// <summary>
        /// Source for the newest LoadMailListIDsAsync call, replaced on each call in the same way.
        /// </summary>
        [JsonIgnore]
        private CancellationTokenSource LoadMailListIDsCancelTokenSource { get; set; }
        /// <summary>
        /// Source for the newest SwitchRolesAsync call, replaced on each call in the same way.
        /// </summary>
        [JsonIgnore]
        private CancellationTokenSource SwitchRolesCancelTokenSource { get; set; }

        /// <summary>
        /// 用户账号
        /// </summary>
        public string Account { get; set; }
        /// <summary>
        /// 用户密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 归档服务器域名
        /// </summary>
        public string Host { get; set; }
        /// <summary>
        /// 归档服务器端口
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// Base address passed to GetInstance when Http is first created. It must parse as an
        /// absolute Uri, or new Uri throws before any request is made.
        /// </summary>
        public string ApiUrl { get; set; }
        /// <summary>
        /// 验证码
        /// </summary>
        [JsonIgnore]
        public string Captcha { get; set; }
        /// <summary>
        /// 登陆失败的时候
        /// 服务器返回的错误信息
        /// 用于获取重试次数
        /// </summary>
        [JsonIgnore]
        public dynamic OAuthLoginErrorInfo { get; set; }
        /// <summary>
        /// 是否为查阅者
        /// </summary>
        [JsonIgnore]
        public bool IsInquirer { get; set; }
        /// <summary>
        /// A或E模式
        /// </summary>
        [JsonIgnore]
        public string FilterType { get; set; }
        /// <summary>
        /// E模式时使用
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> FilterPattem { get; set; }
        /// <summary>
        /// A或E模式
        /// </summary>
        [JsonIgnore]
        public string DataType { get; set; }

        /// <summary>
        /// A时不用，
        /// E模式时使用
        /// </summary>
        [JsonIgnore]
        public string DataPattem { get; set; }
        /// <summary>
        /// Created lazily from ApiUrl and not serialized. Clone hands the same instance to the
        /// copy, so both accounts share one session.
        /// </summary>
        [JsonIgnore]
        private HttpBase Http { get; set; }
        /// <summary>
        /// 是否允许登陆
        /// </summary>
        [JsonIgnore]
        public bool IsLogin { get; set; }
        [JsonIgnore]
        public string ApiVersion { get; set; }

        /// <summary>
        /// Serialized along with RefreshToken, so the OAuth login kind and its token persist with
        /// the account.
        /// </summary>
        public string OAuthType { get; set; }
        public string RefreshToken { get; set; }
        [JsonIgnore]
        public string DownloadEmlDir { get { return Properties.Config.Default.DOWNLOAD_EML_DIR; } }
        [JsonIgnore]
        public string CacheEmlDir { get; set; }
        [JsonIgnore]
        public int SearchDateRange { get; set; }

        /// <summary>
        /// The copy shares the same Http instance but gets its own FilterPattem dictionary.
        /// Cancellation sources, Captcha, OAuthLoginErrorInfo, ApiVersion and SearchDateRange are
        /// not copied.
        /// </summary>
        public Acc Clone()
        {
            var clone = new Acc()
            {
                Account = Account,
                ApiUrl = ApiUrl,
                DataPattem = DataPattem,
                DataType = DataType,
                FilterType = FilterType,
                Host = Host,
                Port = Port,
                Http = Http,
                IsInquirer = IsInquirer,
                IsLogin = IsLogin,
                CacheEmlDir = CacheEmlDir,
                Password = Password,
                RefreshToken = RefreshToken,
                OAuthType = OAuthType,
            };

            // A null FilterPattem stays null on the copy. Otherwise entries are copied one by one,
            // so later edits on either side do not affect the other.
            if (FilterPattem != null)
            {
                clone.FilterPattem = new Dictionary<string, string>();
                foreach (var pair in FilterPattem)
                {
                    clone.FilterPattem.Add(pair.Key, pair.Value);
                }
            }


            return clone;
        }
        /// <summary>
        /// 登陆框架调用
        /// </summary>
        /// <returns></returns>
        public async Task<HttpBase.LOGIN_STATUS> LoginAsync(bool isFirst = true)
        {
            // isFirst is passed straight to DoLoginAsync. The data methods below call this with
            // false when they log in again after finding the session offline.
            if (Http == null) Http = GetInstance(new Uri(ApiUrl));
            return await Http.DoLoginAsync(this, isFirst);
        }
        /// <summary>
        /// Check是否离线
        /// 离线状态下假装退登
        /// </summary>
        /// <returns></returns>
        public async Task<bool> LogoutAsync()
        {
            // Http is used without the lazy creation the login methods do, so a login, OAuth or
            // captcha call must have set it before logout.
            if (await Http.CheckOnline())
            {
                return await Http.DoLogoutAsync();
            }
            return true;
        }

        public async Task<string> LoadOauthUrl(HttpBase.OAUTH type)
        {
            if (Http == null) Http = GetInstance(new Uri(ApiUrl));
            return await Http.LoadOauthUrl(type);
        }

        public async Task LoadMailListDataAsync(Dictionary<string, string> content, Dictionary<string, string> MailListAdvancedContent, Action<Newtonsoft.Json.Linq.JObject> cb, Action permissionChanged)
        {
            // The first call only creates a source. Later calls cancel the old one first, so the
            // earlier request, which already captured its own token, sees cancellation, and then a
            // fresh source is made for this call.
            if (LoadMailListCancelTokenSource == null)
            {
                LoadMailListCancelTokenSource = new CancellationTokenSource();
            }
            else
            {

                LoadMailListCancelTokenSource.Cancel();
                LoadMailListCancelTokenSource.Dispose();
                LoadMailListCancelTokenSource = new CancellationTokenSource();
            }
            // The token is captured before any await, so a newer call replacing the source during
            // the awaits does not change which token this request uses.
            var token = LoadMailListCancelTokenSource.Token;
            if (await Http.CheckOnline())
            {
                cb(await Http.LoadMailListDataAsync(content, MailListAdvancedContent, token));
            }
            else
            {
                // Offline path. For LOGIN the load is retried once. For PermissionChanged only
                // permissionChanged runs and cb is never called. Any other status calls cb(null).
                var result = await LoginAsync(false);
                switch (result)
                {
                    case HttpBase.LOGIN_STATUS.LOGIN:
                        cb(await Http.LoadMailListDataAsync(content, MailListAdvancedContent, token));
                        break;
                    case HttpBase.LOGIN_STATUS.PermissionChanged:
                        permissionChanged();
                        break;
                    default:
                        cb(null);
                        break;
                }
            }
        }

        /// <summary>
        /// Same cancel-and-replace and relogin flow as LoadMailListDataAsync. Failure to log in
        /// reports false through cb instead of null.
        /// </summary>
        public async Task SwitchRolesAsync(string type, string pattem, Action<bool> cb, Action permissionChanged)
        {
            if (SwitchRolesCancelTokenSource == null)
            {
                SwitchRolesCancelTokenSource = new CancellationTokenSource();
            }
            else
            {

                SwitchRolesCancelTokenSource.Cancel();
                SwitchRolesCancelTokenSource.Dispose();
                SwitchRolesCancelTokenSource = new CancellationTokenSource();
            }
            var token = SwitchRolesCancelTokenSource.Token;
            if (await Http.CheckOnline())
            {
                cb(await Http.SwitchRolesAsync(type, pattem, token));
            }
            else
            {
                var result = await LoginAsync(false);
                switch (result)
                {
                    case HttpBase.LOGIN_STATUS.LOGIN:
                        cb(await Http.SwitchRolesAsync(type, pattem, token));
                        break;
                    case HttpBase.LOGIN_STATUS.PermissionChanged:
                        permissionChanged();
                        break;
                    default:
                        cb(false);
                        break;

                }
            }

        }
        /// <summary>
        /// Same flow as LoadMailListDataAsync, delivering a JArray of IDs. It uses its own
        /// cancellation source, so it cancels only earlier ID loads and not list loads.
        /// </summary>
        public async Task LoadMailListIDsAsync(Dictionary<string, string> content, Dictionary<string, string> MailListAdvancedContent, Action<Newtonsoft.Json.Linq.JArray> cb, Action permissionChanged)
        {
            if (LoadMailListIDsCancelTokenSource == null)
            {
                LoadMailListIDsCancelTokenSource = new CancellationTokenSource();
            }
            else
            {
                LoadMailListIDsCancelTokenSource.Cancel();
                LoadMailListIDsCancelTokenSource.Dispose();
                LoadMailListIDsCancelTokenSource = new CancellationTokenSource();
            }
            var token = LoadMailListIDsCancelTokenSource.Token;
            if (await Http.CheckOnline())
            {
                cb(await Http.LoadMailListIDsAsync(content, MailListAdvancedContent, token));
            }
            else
            {
                var result = await LoginAsync(false);
                switch (result)
                {
                    case HttpBase.LOGIN_STATUS.LOGIN:
                        cb(await Http.LoadMailListIDsAsync(content, MailListAdvancedContent, token));
                        break;
                    case HttpBase.LOGIN_STATUS.PermissionChanged:
                        permissionChanged();
                        break;
                    default:
                        cb(null);
                        break;

                }
            }
        }

        /// <summary>
        /// Unlike the other data methods it creates no cancellation source, so a newer download
        /// does not cancel an earlier one. cb gets HttpBase's string result, or null when relogin
        /// fails without a permission change.
        /// </summary>
        public async Task DownloadMailAsync(string dir, string uid, Action<string> cb, Action permissionChanged)
        {
            if (await Http.CheckOnline())
            {
                cb(await Http.DownloadMailAsync(dir, uid));
            }
            else
            {
                var result = await LoginAsync(false);
                switch (result)
                {
                    case HttpBase.LOGIN_STATUS.LOGIN:
                        cb(await Http.DownloadMailAsync(dir, uid));
                        break;
                    case HttpBase.LOGIN_STATUS.PermissionChanged:
                        permissionChanged();
                        break;
                    default:
                        cb(null);
                        break;
                }
            }
        }

        public async Task<string> GetCaptchaImage() {
            // Like LoginAsync, this creates Http on first use. The whole account is passed so
            // HttpBase can read its fields for the request.
            if (Http == null) Http = GetInstance(new Uri(ApiUrl));
            return await Http.GetCaptchaImage(this);
        }
    }
}

namespace OutlookAddIn2010.Langeuage {
    using System;
    
    
    /// <summary>
    ///   一個強型別的資源類別，用以查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是由 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具自動產生。
    // 若要加入或移除成員，請編輯 .ResX 檔，然後重新執行 ResGen
    // (以 /str 作為命令選項)，或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Lang {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Lang() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OutlookAddIn2010.Langeuage.Lang", typeof(Lang).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   強制使用此強型別資源類別，對於所有資源查閱
        ///   執行緒的「目前」執行緒 CurrentUICulture 屬性進行覆寫。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類似 Account 的當地語系化字串。
        /// </summary>
        internal static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Advanced search: 的當地語系化字串。
        /// </summary>
        internal static string AdvancedSearch {
            get {
                return ResourceManager.GetString("AdvancedSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Bytes 的當地語系化字串。
        /// </summary>
        internal static string Bytes {
            get {
                return ResourceManager.GetString("Bytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Cancel Download? 的當地語系化字串。
        /// </summary>
        internal static string CancelDownload {
            get {
                return ResourceManager.GetString("CancelDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Clear 的當地語系化字串。
        /// </summary>
        internal static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Connection successful. 的當地語系化字串。
        /// </summary>
        internal static string ConnectionSuccessful {
            get {
                return ResourceManager.GetString("ConnectionSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Connection timeout 的當地語系化字串。
        /// </summary>
        internal static string ConnectionTimeout {
            get {
                return ResourceManager.GetString("ConnectionTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Copyright © 的當地語系化字串。
        /// </summary>
        internal static string CopyRight {
            get {
                return ResourceManager.GetString("CopyRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Domain 的當地語系化字串。
        /// </summary>
        internal static string Domain {
            get {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Download 的當地語系化字串。
        /// </summary>
        internal static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Download Progress 的當地語系化字串。
        /// </summary>
        internal static string DownloadProgress {
            get {
                return ResourceManager.GetString("DownloadProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Download to 的當地語系化字串。
        /// </summary>
        internal static string DownloadTo {
            get {
                return ResourceManager.GetString("DownloadTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 End 的當地語系化字串。
        /// </summary>
        internal static string End {
            get {
                return ResourceManager.GetString("End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 End date 的當地語系化字串。
        /// </summary>
        internal static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Please enter your account! 的當地語系化字串。
        /// </summary>
        internal static string EnterAccount {
            get {
                return ResourceManager.GetString("EnterAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Please enter your captcha! 的當地語系化字串。
        /// </summary>
        internal static string EnterCaptcha {
            get {
                return ResourceManager.GetString("EnterCaptcha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Please enter your password! 的當地語系化字串。
        /// </summary>
        internal static string EnterPassword {
            get {
                return ResourceManager.GetString("EnterPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Please enter the host name 的當地語系化字串。
        /// </summary>
        internal static string EnterTheHostName {
            get {
                return ResourceManager.GetString("EnterTheHostName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Error code 的當地語系化字串。
        /// </summary>
        internal static string ErrorCode {
            get {
                return ResourceManager.GetString("ErrorCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Cancel failure 的當地語系化字串。
        /// </summary>
        internal static string FailedToLogOut {
            get {
                return ResourceManager.GetString("FailedToLogOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 more than 的當地語系化字串。
        /// </summary>
        internal static string GreaterThan {
            get {
                return ResourceManager.GetString("GreaterThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Date 的當地語系化字串。
        /// </summary>
        internal static string HeaderDate {
            get {
                return ResourceManager.GetString("HeaderDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Host 的當地語系化字串。
        /// </summary>
        internal static string Host {
            get {
                return ResourceManager.GetString("Host", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Import to Outlook 的當地語系化字串。
        /// </summary>
        internal static string ImportToOutlook {
            get {
                return ResourceManager.GetString("ImportToOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 In the connection test 的當地語系化字串。
        /// </summary>
        internal static string InTheConnectionTest {
            get {
                return ResourceManager.GetString("InTheConnectionTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 KB 的當地語系化字串。
        /// </summary>
        internal static string KB {
            get {
                return ResourceManager.GetString("KB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 less than 的當地語系化字串。
        /// </summary>
        internal static string LessThan {
            get {
                return ResourceManager.GetString("LessThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Loading 的當地語系化字串。
        /// </summary>
        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Logging in 的當地語系化字串。
        /// </summary>
        internal static string Logging {
            get {
                return ResourceManager.GetString("Logging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 login failed 的當地語系化字串。
        /// </summary>
        internal static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 login successful 的當地語系化字串。
        /// </summary>
        internal static string LoginSuccessful {
            get {
                return ResourceManager.GetString("LoginSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Mail archive 的當地語系化字串。
        /// </summary>
        internal static string MaButton {
            get {
                return ResourceManager.GetString("MaButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Mail archive 的當地語系化字串。
        /// </summary>
        internal static string MailArchivePlugin {
            get {
                return ResourceManager.GetString("MailArchivePlugin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Mail Processing Time 的當地語系化字串。
        /// </summary>
        internal static string MailProcessingTime {
            get {
                return ResourceManager.GetString("MailProcessingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Max search date range is 3 months! 的當地語系化字串。
        /// </summary>
        internal static string MaxSearchDateRange {
            get {
                return ResourceManager.GetString("MaxSearchDateRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 MB 的當地語系化字串。
        /// </summary>
        internal static string MB {
            get {
                return ResourceManager.GetString("MB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 There is no account set up. 的當地語系化字串。
        /// </summary>
        internal static string NoAccountInformation {
            get {
                return ResourceManager.GetString("NoAccountInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 No folder selected yet! 的當地語系化字串。
        /// </summary>
        internal static string NoFolderSelectedYet {
            get {
                return ResourceManager.GetString("NoFolderSelectedYet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 bcc 的當地語系化字串。
        /// </summary>
        internal static string NonReceiver {
            get {
                return ResourceManager.GetString("NonReceiver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 from 的當地語系化字串。
        /// </summary>
        internal static string NonSender {
            get {
                return ResourceManager.GetString("NonSender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 No Permission to Switch 的當地語系化字串。
        /// </summary>
        internal static string NoPermissionToSwitch {
            get {
                return ResourceManager.GetString("NoPermissionToSwitch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Unable to obtain service url. 的當地語系化字串。
        /// </summary>
        internal static string OAuthUrlError {
            get {
                return ResourceManager.GetString("OAuthUrlError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 A day 的當地語系化字串。
        /// </summary>
        internal static string OneDay {
            get {
                return ResourceManager.GetString("OneDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 A month 的當地語系化字串。
        /// </summary>
        internal static string OneMonth {
            get {
                return ResourceManager.GetString("OneMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 A week 的當地語系化字串。
        /// </summary>
        internal static string OneWeek {
            get {
                return ResourceManager.GetString("OneWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 After confirming the authority to switch，we will obtain the authority to browse the email of switching account. But we cannot obtain the authority to download email. The download will be stopped，and the window will be re-sorted. 的當地語系化字串。
        /// </summary>
        internal static string PermissionsHaveChangedAndStopDownloadingTheWindowWillBeRearranged {
            get {
                return ResourceManager.GetString("PermissionsHaveChangedAndStopDownloadingTheWindowWillBeRearranged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 The permission has changed and the window will be reorganized. 的當地語系化字串。
        /// </summary>
        internal static string PermissionsHaveChangedAndTheWindowWillBeReorganized {
            get {
                return ResourceManager.GetString("PermissionsHaveChangedAndTheWindowWillBeReorganized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This download failed. Submit an error report? 的當地語系化字串。
        /// </summary>
        internal static string PleaseContactTheAdministrator {
            get {
                return ResourceManager.GetString("PleaseContactTheAdministrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Please enter the target providering be checked! 的當地語系化字串。
        /// </summary>
        internal static string PleaseEnterTheToFearchFor {
            get {
                return ResourceManager.GetString("PleaseEnterTheToFearchFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Processing 的當地語系化字串。
        /// </summary>
        internal static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Quickly set the initial mail processing time. 的當地語系化字串。
        /// </summary>
        internal static string QuicklySetMailProcessingTime {
            get {
                return ResourceManager.GetString("QuicklySetMailProcessingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Received 的當地語系化字串。
        /// </summary>
        internal static string ReceiptDate {
            get {
                return ResourceManager.GetString("ReceiptDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Save(ALL) to PST 的當地語系化字串。
        /// </summary>
        internal static string SaveAs_ALL_PST {
            get {
                return ResourceManager.GetString("SaveAs_ALL_PST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Save to PST 的當地語系化字串。
        /// </summary>
        internal static string SaveAs_PST {
            get {
                return ResourceManager.GetString("SaveAs_PST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Search 的當地語系化字串。
        /// </summary>
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 server-transfer 的當地語系化字串。
        /// </summary>
        internal static string ServerTransfer {
            get {
                return ResourceManager.GetString("ServerTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Six month 的當地語系化字串。
        /// </summary>
        internal static string SixMonths {
            get {
                return ResourceManager.GetString("SixMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Start 的當地語系化字串。
        /// </summary>
        internal static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Switching 的當地語系化字串。
        /// </summary>
        internal static string Switching {
            get {
                return ResourceManager.GetString("Switching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Three month 的當地語系化字串。
        /// </summary>
        internal static string ThreeMonths {
            get {
                return ResourceManager.GetString("ThreeMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Unable to connection 的當地語系化字串。
        /// </summary>
        internal static string UnableToConnection {
            get {
                return ResourceManager.GetString("UnableToConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Quantity should be greater than 0. 的當地語系化字串。
        /// </summary>
        internal static string ValueGreaterThan0 {
            get {
                return ResourceManager.GetString("ValueGreaterThan0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 Version 的當地語系化字串。
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 This window will close automatically. 的當地語系化字串。
        /// </summary>
        internal static string WindowWillClose {
            get {
                return ResourceManager.GetString("WindowWillClose", resourceCulture);
            }
        }
    }
}

/*
 * Keeps the mail accounts in one shared instance, keyed as "Account_Host" and mirrored as JSON in
 * Config.Default.AccListJson, and reads other display settings from Config. Building the instance
 * loads the accounts, then uses a Redemption session attached to Outlook's MAPI session to add a
 * PST store named STORE_NAME with a STORE_FOLDER folder when no open store has that name. Account
 * changes only update the settings in memory. Save writes Config to disk and also writes a JSON
 * copy of selected settings to the AppConfig path.
 */
using Redemption;
using OutlookAddIn2010.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OutlookAddIn2010.Class
{
    public class UsersControl
    {
        private static UsersControl Instance;

        private Dictionary<string,Acc> AccList = new Dictionary<string,Acc>();

        /// <summary>
        /// When isTemp is false, the session shares the running Outlook profile's MAPI object, so
        /// its Stores are that profile's stores. When isTemp is true, the session is returned
        /// without that attachment.
        /// </summary>
        public RDOSession GetRDOSession(bool isTemp = false)
        {
            var session = OutlookAddIn2010.Redemption.RedemptionLoader.new_RDOSession();
            if (!isTemp)
            {
                var app = new Microsoft.Office.Interop.Outlook.Application();
                session.MAPIOBJECT = app.Session.MAPIOBJECT;
            }
            return session;
        }
        public string FolderPath => Config.Default.Folder;
        public bool IsAskImportDir => Config.Default.IS_ASK_IMPORT_DIR;
        public string Lang => Config.Default.Lang;
        /// <summary>
        /// Unlike FolderPath, this gives null for a blank or whitespace-only setting.
        /// </summary>
        public string Folder
        {
            get {
                if (Config.Default.Folder.Trim() == "") return null;
                return Config.Default.Folder;
            }
        }
        public long PageLen => Config.Default.MailListCount;
        public string DateType => Config.Default.MailListDateType;
        public bool HasAccount { set; get; }
        public string Active { set { Config.Default.Active = value; }get { return Config.Default.Active; }}
        public int AccCount => AccList.Count;
        public List<string> GetAccAccounts()
        {
            return new List<string>( AccList.Keys);
        }
        internal List<Acc> GetAccs()
        {
            return new List<Acc>(AccList.Values);
        }
        public static UsersControl GetInstance()
        {
            if (Instance == null)
            {
                Instance = new UsersControl();
            }
            // When Active names no stored key, the first key in enumeration order becomes Active.
            // With no accounts, Active is left as it is. This setter changes Config but does not
            // call Save.
            if (!Instance.AccList.ContainsKey(Instance.Active)) foreach (var i in Instance.AccList)
                {
                    Instance.Active = i.Key;
                    break;
                }
            return Instance;
        }
        private UsersControl()
        {
            FromConfigToAcc();
            var rdoSession = GetRDOSession();
            // The archive store still has to be created when no open store is named STORE_NAME.
            var storeMissing = true;
            foreach (RDOStore openStore in rdoSession.Stores)
            {
                if (openStore.Name == Config.Default.STORE_NAME) storeMissing = false;
            }
            if (storeMissing) {
                // The path is LocalApplicationData joined directly to STORE_DIR with no added
                // separator, so STORE_DIR has to supply one.
                var store = rdoSession.Stores.AddPSTStore(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + Config.Default.STORE_DIR, 2);
                store.Name = Config.Default.STORE_NAME;
                var folderMissing = true;
                foreach (RDOFolder folder in store.IPMRootFolder.Folders)
                {
                    if (Config.Default.STORE_FOLDER == folder.Name) folderMissing = false;
                }
                if (folderMissing)
                {
                    store.IPMRootFolder.Folders.Add(Config.Default.STORE_FOLDER);
                    // The interpolated string becomes \\StoreName\FolderName. The folder setting
                    // is written, and saved, only when a new store's folder is created here.
                    UpdateFolder($"\\\\{Config.Default.STORE_NAME}\\{Config.Default.STORE_FOLDER}");
                }
            }
        }
        public void UpdateFolder(string path)
        {
            Config.Default.Folder = path;
            Save();
        }
        public void UpdateIsAskImportDir(bool isTrue)
        {
            Config.Default.IS_ASK_IMPORT_DIR = isTrue;
            Save();
        }
        internal string GetAccKey(Acc acc)
        {
            if (acc == null) return "";
            return $"{acc.Account}_{acc.Host}";
        }
        internal void AddAcc(Acc acc)
        {
            // Dictionary.Add throws an ArgumentException when an account with the same Account and
            // Host is already present.
            AccList.Add(GetAccKey(acc), acc);
            // The dictionary is rebuilt by inserting entries in ascending key order, and
            // SwitchAcc_Active picks accounts by position in this order.
            AccList = AccList.OrderBy(Data => Data.Key).ToDictionary(keyvalue => keyvalue.Key, keyvalue => keyvalue.Value) ;
            Config.Default.AccListJson = JsonConvert.SerializeObject(AccList);
        }
        internal void RemoveAcc(Acc acc)
        {
            if (AccList.ContainsKey(GetAccKey(acc)))
            {
                AccList.Remove(GetAccKey(acc));
                Config.Default.AccListJson = JsonConvert.SerializeObject(AccList);
            }
        }
        /// <summary>
        /// Only the dictionary already held is re-serialized, and the passed object is not stored.
        /// Edits reach the JSON only if they were made to the instance held under the same key.
        /// </summary>
        internal void UpdateAcc(Acc acc)
        {
            if (AccList.ContainsKey(GetAccKey(acc)))
            {
                Config.Default.AccListJson = JsonConvert.SerializeObject(AccList);
            }
        }
        /// <summary>
        /// Takes a dictionary key in the GetAccKey form, not a bare account name.
        /// </summary>
        internal bool SwitchAcc(string account)
        {
            if (AccList.ContainsKey(account))
            {
                Active = account;
                return true;
            }
            return false;
        }
        public bool SwitchAcc_Active(int index)
        {
            var listKey = AccList.Keys.ToList<string>();
            // A negative index passes this check and then throws when used to index the list.
            if (listKey.Count > index)
            {
                return SwitchAcc(listKey[index]);
            }
            return false;
        }
        internal Acc GetAcc(string account)
        {
            if (AccList.ContainsKey(account))
            {
                return AccList[account];
            }
            return null;
        }
        internal Acc GetActiveAcc()
        {
            if (AccList.ContainsKey(Active))
            {
                return AccList[Active];
            }
            return null;
        }
        /// <summary>
        /// This change and UpdateDateType stay in memory until Save is called, unlike UpdateFolder.
        /// </summary>
        public void UpdatePageLen(long len)
        {
            Config.Default.MailListCount = len;
        }
        public void UpdateDateType(string type)
        {
            Config.Default.MailListDateType = type;
        }
        /// <summary>
        /// An empty setting keeps the empty dictionary the field starts with.
        /// </summary>
        private void FromConfigToAcc()
        {
            if (Config.Default.AccListJson != "") {
                AccList = JsonConvert.DeserializeObject<Dictionary<string, Acc>>(Config.Default.AccListJson);
            }
        }
        public void Save()
        {
            Config.Default.Save();
            var dic = new Dictionary<string, string>
            {
                { "Active", Config.Default.Active },
                { "AccListJson", Config.Default.AccListJson},
                { "Lang", Config.Default.Lang },
                { "MailListCount", Config.Default.MailListCount.ToString() },
                { "Folder", Config.Default.Folder },
                { "MailListDateType", Config.Default.MailListDateType },
                { "IsAskImportDir", Config.Default.IS_ASK_IMPORT_DIR.ToString() }
            };


            // Overwrites the file each time. Note that IS_ASK_IMPORT_DIR is written under the key
            // "IsAskImportDir".
            System.IO.File.WriteAllText(Config.Default.AppConfig, JsonConvert.SerializeObject(dic));
        }
    }
}

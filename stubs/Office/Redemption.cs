// Stand-in for the Redemption MAPI library: a small working replacement over the Outlook
// stand-in's profile folder. A store is a folder listed in the profile's stores.txt as
// "name|path", a mail folder is a sub-folder, and a saved mail is an .eml file in it
// ("<id>.unread.eml" while unread).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Redemption
{
    public class RDOSession
    {
        /// <summary>Outlook's session object: here the profile folder.</summary>
        public object MAPIOBJECT { get; set; }

        public RDOStores Stores => new RDOStores((string)MAPIOBJECT);

        /// <summary>Opens a folder by its path "\\Store\Folder\Sub".</summary>
        public RDOFolder GetFolderFromPath(string path)
        {
            var parts = path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            var store = Stores.Cast<RDOStore>().FirstOrDefault(s => s.Name == parts[0]);
            if (store == null) throw new ArgumentException("No store named " + parts[0]);
            var folder = store.IPMRootFolder;
            foreach (var name in parts.Skip(1))
            {
                folder = folder.Folders.Cast<RDOFolder>().FirstOrDefault(f => f.Name == name);
                if (folder == null) throw new ArgumentException("No folder " + path);
            }
            return folder;
        }
    }

    public class RDOStores : IEnumerable
    {
        private readonly string profile;

        internal RDOStores(string profile)
        {
            this.profile = profile;
        }

        private string ListFile => Path.Combine(profile, "stores.txt");

        internal List<string[]> Read()
        {
            return File.ReadAllLines(ListFile).Where(l => l.Contains("|")).Select(l => l.Split('|')).ToList();
        }

        internal void Write(List<string[]> stores)
        {
            File.WriteAllLines(ListFile, stores.Select(s => s[0] + "|" + s[1]));
        }

        public IEnumerator GetEnumerator()
        {
            return Read().Select(s => new RDOStore(this, s[1])).GetEnumerator();
        }

        /// <summary>Adds a store kept in the folder at path (made when missing) to the profile.</summary>
        public RDOStore AddPSTStore(string path, object format = null)
        {
            // The format argument is ignored here, and the store is a folder; in Redemption,
            // format chooses the kind of PST file that is made.
            Directory.CreateDirectory(path);
            var stores = Read();
            if (!stores.Any(s => s[1] == path))
            {
                stores.Add(new[] { Path.GetFileNameWithoutExtension(path), path });
                Write(stores);
            }
            return new RDOStore(this, path);
        }
    }

    public class RDOStore
    {
        private readonly RDOStores stores;
        private readonly string path;

        internal RDOStore(RDOStores stores, string path)
        {
            this.stores = stores;
            this.path = path;
        }

        public string Name
        {
            get { return stores.Read().First(s => s[1] == path)[0]; }
            set
            {
                var list = stores.Read();
                list.First(s => s[1] == path)[0] = value;
                stores.Write(list);
            }
        }

        public RDOFolder IPMRootFolder => new RDOFolder(path);
    }

    public class RDOFolder
    {
        internal readonly string Dir;

        internal RDOFolder(string dir)
        {
            Dir = dir;
        }

        public string Name => Path.GetFileName(Dir);

        public RDOFolders Folders => new RDOFolders(Dir);

        public RDOItems Items => new RDOItems(Dir);
    }

    public class RDOFolders : IEnumerable
    {
        private readonly string dir;

        internal RDOFolders(string dir)
        {
            this.dir = dir;
        }

        public int Count => Directory.GetDirectories(dir).Length;

        public IEnumerator GetEnumerator()
        {
            return Directory.GetDirectories(dir).OrderBy(d => d).Select(d => new RDOFolder(d)).GetEnumerator();
        }

        public RDOFolder Add(string name)
        {
            return new RDOFolder(Directory.CreateDirectory(Path.Combine(dir, name)).FullName);
        }
    }

    public class RDOItems
    {
        private readonly string dir;

        internal RDOItems(string dir)
        {
            this.dir = dir;
        }

        public RDOMail Add()
        {
            return new RDOMail(dir);
        }
    }

    public interface IRDOMail
    {
        bool UnRead { get; set; }
        void Import(string path, int format);
        void Save();
    }

    public class RDOMail : IRDOMail
    {
        private readonly string dir;
        private byte[] message;

        internal RDOMail(string dir)
        {
            this.dir = dir;
        }

        public bool UnRead { get; set; }

        /// <summary>Reads a message file; 1031 is the .eml (MIME) format.</summary>
        public void Import(string path, int format)
        {
            // Only 1031 is accepted in this stub, while Redemption's Import also reads other
            // formats, such as .msg files.
            if (format != 1031) throw new NotSupportedException("Only .eml (1031) is imported");
            message = File.ReadAllBytes(path);
        }

        public void Save()
        {
            // Each call writes a new file under a fresh name, so saving the same mail twice leaves
            // two copies, unlike Redemption, where Save updates the one message.
            var name = Guid.NewGuid().ToString("N") + (UnRead ? ".unread.eml" : ".eml");
            File.WriteAllBytes(Path.Combine(dir, name), message ?? new byte[0]);
        }
    }
}

namespace OutlookAddIn2010.Redemption
{
    /// <summary>Creates Redemption's session; the real loader finds the library's DLL first.</summary>
    public static class RedemptionLoader
    {
        public static global::Redemption.RDOSession new_RDOSession()
        {
            return new global::Redemption.RDOSession();
        }
    }
}

// Stand-in for Outlook (the host program), the Office ribbon host and the VSTO runtime types that
// the add-in's designer code names. Only the members that the add-in calls are here. Outlook's
// "profile" is a folder on disk: OUTLOOK_PROFILE, or Outlook\Profile under LocalApplicationData.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
        void Invalidate();
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }
}

namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        public NameSpace Session { get; } = new NameSpace();
        public string Version => "16.0.0.0";
    }

    public class NameSpace
    {
        /// <summary>The profile folder, which Redemption's RDOSession opens as its stores.</summary>
        public object MAPIOBJECT => Profile.Dir;
    }

    public class Explorer { }

    public class Inspector { }

    /// <summary>Finds the profile folder and makes its default mailbox store with an Inbox.</summary>
    public static class Profile
    {
        public static string Dir
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("OUTLOOK_PROFILE");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Outlook", "Profile");
                var list = Path.Combine(dir, "stores.txt");
                if (!File.Exists(list))
                {
                    Directory.CreateDirectory(Path.Combine(dir, "Mailbox", "Inbox"));
                    File.WriteAllText(list, "Mailbox|" + Path.Combine(dir, "Mailbox") + Environment.NewLine);
                }
                return dir;
            }
        }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public interface IFormRegion { }

    public class FormRegionCollectionBase : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionCollectionBase(IList<IFormRegion> list) : base(list) { }
    }

    public class Factory
    {
        public Microsoft.Office.Tools.Ribbon.RibbonFactory GetRibbonFactory()
        {
            return new Microsoft.Office.Tools.Ribbon.RibbonFactory();
        }
    }

    /// <summary>Outlook asks a loaded add-in for its services, the ribbon among them.</summary>
    public abstract class OutlookAddInBase
    {
        protected virtual Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        public object RequestService(Guid serviceGuid)
        {
            return serviceGuid == typeof(Microsoft.Office.Core.IRibbonExtensibility).GUID ? CreateRibbonExtensibilityObject() : null;
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory { }

    public class RibbonCollectionBase
    {
        public RibbonCollectionBase(RibbonFactory factory) { }
    }
}

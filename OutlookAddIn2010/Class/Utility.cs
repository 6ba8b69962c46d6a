using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace OutlookAddIn2010.Class
{
    class Utility
    {
        public static void CreateDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// The address of the first working network card that is not the loopback, or "" when
        /// there is none.
        /// </summary>
        public static string GetMacAddress()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return nic == null ? "" : nic.GetPhysicalAddress().ToString();
        }

        /// <summary>
        /// The add-in's own version, sent to the server in the VERSION header.
        /// </summary>
        public static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Compares dotted versions part by part as numbers; a missing part counts as 0, so "0"
        /// (unknown) is below every real version. Returns less than, equal to or greater than 0.
        /// </summary>
        public static int ApiVersionCompareTo(string version, string other)
        {
            var a = version.Split('.');
            var b = other.Split('.');
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                long x = i < a.Length && long.TryParse(a[i], out long pa) ? pa : 0;
                long y = i < b.Length && long.TryParse(b[i], out long pb) ? pb : 0;
                if (x != y)
                {
                    return x.CompareTo(y);
                }
            }
            return 0;
        }
    }
}

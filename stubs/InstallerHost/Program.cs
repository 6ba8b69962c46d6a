// Stand-in for the Windows installer's part: it runs InstallHelp with the parameters given as
// /sid=… /company=… /ProductName=… /OAuthDir=…, installing, or uninstalling with /u.
using System;
using System.Collections;
using System.Configuration.Install;
using System.Linq;

namespace InstallerHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var uninstall = args.Any(a => a == "/u" || a == "/uninstall");
            // Mono's InstallContext(logFile, args) keeps each "/name=value" whole as a key, so the
            // parameters are set one by one, as the Windows installer hands them over.
            var context = new InstallContext();
            foreach (var arg in args.Where(a => a.StartsWith("/") && a.Contains("=")))
            {
                var eq = arg.IndexOf('=');
                context.Parameters[arg.Substring(1, eq - 1)] = arg.Substring(eq + 1);
            }
            using (var installer = new Installer.InstallHelp { Context = context })
            {
                if (uninstall)
                {
                    installer.Uninstall(null);
                }
                else
                {
                    installer.Install(new Hashtable());
                }
            }
            Console.WriteLine(uninstall ? "Uninstalled." : "Installed.");
            return 0;
        }
    }
}

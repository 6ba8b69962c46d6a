// Stands in for the OAuth helper OAuth.exe: it takes the sign-in URL that the archive server gave, fetches it, and prints the refresh token it got.
using System;
using System.Net;

namespace OAuth
{
    static class Program
    {
        /// <summary>Writes the refresh token alone on standard output; a failure writes nothing there and exits with 1.</summary>
        static int Main(string[] args)
        {
            try
            {
                using (var web = new WebClient())
                {
                    Console.Write(web.DownloadString(args[0]).Trim());
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}

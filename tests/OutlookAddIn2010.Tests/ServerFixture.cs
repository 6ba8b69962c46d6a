using System;
using System.IO;

namespace OutlookAddIn2010.Tests
{
    /// <summary>
    /// The one archive server of the test process. HttpBase keeps one client (one cookie jar, one
    /// base address) for the whole process, made on the first sign-in, so every test that talks to
    /// a server must use this one.
    /// </summary>
    internal static class ServerFixture
    {
        public static readonly string SampleData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData");
        public static readonly ArchiveServer.Server Server = new ArchiveServer.Server(0, SampleData);
    }
}

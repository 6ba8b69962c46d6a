/*
 * Writes log lines to one file per day in the configured LOG_DIR and prunes those files to a
 * recent set. Log and Check share only the file naming, yyyy_MM_dd.log, which Check parses back
 * into dates.
 */
using OutlookAddIn2010.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace OutlookAddIn2010.Class
{
    class MaLog
    {
        /// <summary>
        /// Source file, line and member are filled in at each call site by the Caller attributes. A
        /// call from LoginAsync in Acc.cs would append a line like "[14:03:22] Acc.cs [LoginAsync
        /// 140] : msg".
        /// </summary>
        public static void Log(string msg, 
            [CallerFilePath] string sourceFilePath = "", 
            [CallerLineNumber] int lineNumber = 0,
            [CallerMemberName] string caller = null)
        {
            File.AppendAllText($"{Config.Default.LOG_DIR}\\{DateTime.Now.ToString("yyyy_MM_dd")}.log",
                $"[{DateTime.Now.ToString("HH:mm:ss")}] {Path.GetFileName(sourceFilePath)} [{caller} {lineNumber}] : {msg}{Environment.NewLine}");
        }
        /// <summary>
        /// 只保留最近七天的日志
        /// </summary>
        /// <returns></returns>
        public static void Check() {
            var files = Directory.GetFiles(Config.Default.LOG_DIR, "*.log");
            var fileDict = new Dictionary<int,string>();
            foreach (var file in files)
            {
                DateTime date;
                // Files whose names do not match the yyyy_MM_dd pattern are ignored and never
                // deleted.
                if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(file), "yyyy_MM_dd", null,System.Globalization.DateTimeStyles.None, out date))
                {
                    // Dates are turned into yyyyMMdd integers so that numeric order matches
                    // chronological order.
                    var now = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
                    var day = int.Parse(date.ToString("yyyyMMdd"));
                    // Files dated after today are not collected, so they are never deleted.
                    if (now >= day)
                    {
                        fileDict.Add(day,file);
                    }

                }
               
            }
            fileDict = fileDict.OrderByDescending(o => o.Key).ToDictionary(key=>key.Key,value=>value.Value);
            var keys = fileDict.Keys.ToArray();
            // Keeps the seven newest log files, not seven calendar days, since days without a log
            // do not count. With ten files, i runs from 9 down to 7 and deletes the three oldest;
            // with seven or fewer, nothing is deleted.
            for (int i = keys.Length - 1; i >= 7; --i)
            {
                File.Delete(fileDict[keys[i]]);
            }
        }

    }
}

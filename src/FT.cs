/*
 * Appends timestamped lines to one log file per category under a configured folder, and exposes a
 * connection string and bank settings, each read once from application config.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web;

namespace FT
{
    public static class LogWriter
    {
        public static void WriteLog(string page, string method, string message, string category)
        {
            // A missing LogFolder setting makes Path.Combine throw ArgumentNullException.
            string folder = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings["LogFolder"]);
            Directory.CreateDirectory(folder);
            // For example, category Error appends to Error.log a line of time, page, method and
            // message joined by " | ".
            File.AppendAllText(Path.Combine(folder, category + ".log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + page + " | " + method + " | " + message + Environment.NewLine);
        }
    }
}

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        public static readonly string PG_CONN_STRING = ConfigurationManager.ConnectionStrings["PG"].ConnectionString;
    }

    public static class PGConfigManager
    {
        public static readonly string PG_PNBDIRECT_CATEGORYID = ConfigurationManager.AppSettings["PG_PNBDIRECT_CATEGORYID"];
        public static readonly string PG_PNBDIRECT_BANKHOST = ConfigurationManager.AppSettings["PG_PNBDIRECT_BANKHOST"];
    }
}

// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
using System.ComponentModel;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.Ftp
{
    [DesignerCategory("Code")]
    public class FTPConnection : Component
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Error;

        public static string LogFile { get; set; }

        public static bool LogToTrace { get; set; }

        public static bool LogToConsole { get; set; }
    }
}

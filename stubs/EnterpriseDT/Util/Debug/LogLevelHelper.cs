// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
using System;

namespace EnterpriseDT.Util.Debug
{
    public static class LogLevelHelper
    {
        public static LogLevel GetLogLevel(string name)
        {
            return (LogLevel)Enum.Parse(typeof(LogLevel), name, true);
        }
    }
}

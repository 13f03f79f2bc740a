// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
namespace EnterpriseDT.Util.Debug
{
    public enum LogLevel
    {
        Off,
        Fatal,
        Error,
        Warning,
        Information,
        Debug,
        All
    }
}

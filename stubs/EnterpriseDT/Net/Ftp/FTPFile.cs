// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
namespace EnterpriseDT.Net.Ftp
{
    public class FTPFile
    {
        public FTPFile(string name, bool dir)
        {
            Name = name;
            Dir = dir;
        }

        public string Name { get; }

        public bool Dir { get; }
    }
}

namespace Taltezo.Infrastructure.Utils
{
    public enum FtpUserType
    {
        Unknown,
        Root,
        Support,
        Navigator
    }
}

namespace Taltezo.Infrastructure.i18n
{
    public enum AngleUnit
    {
        Degrees,
        Radians
    }
}

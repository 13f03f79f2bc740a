namespace Taltezo.Infrastructure.Geometry.Enums
{
    public enum AxisOrientation
    {
        Forward,
        Portside,
        Upwards,
        Down
    }
}

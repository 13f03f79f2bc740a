/*
 * Kinds of interface property that ConstructFormatList takes when it builds a format list.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public enum PropertyType
    {
        SensorIn,
        TelegramOut,
        AnalogOut,
        GyroIn,
    }
}

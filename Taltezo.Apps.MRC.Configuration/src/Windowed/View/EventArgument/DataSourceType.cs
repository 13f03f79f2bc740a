/*
 * Names the kinds of list that ConstructDataSource on the communication model can be asked to
 * build.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    public enum DataSourceType
    {
	    NmeaFilter,
	    XdrFilter,
	    MiscFilter,
	    TelegramOption,
	    Datum,
	    DgnssSource,
	    DgnssType,
	    RadioLink,
	    RadiusTelegramType,
	    DataFormat,
		Sensor,
	    ProprietarySensor
    }
}

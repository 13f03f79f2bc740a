namespace Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument
{
    /// <summary>
    /// The properties affected by the wizard
    /// </summary>
    public enum MruGeometryPropertyType
    {
	    /// <summary>
	    /// Members take the implicit values 0 to 5, so reordering them changes their numeric
	    /// values.
	    /// </summary>
	    LocationX,
	    LocationY,
	    LocationZ,

        AngleRoll,
        AnglePitch,
        AngleYaw,
    }
}

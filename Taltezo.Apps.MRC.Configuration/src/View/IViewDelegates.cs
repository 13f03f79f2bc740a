using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// An interface for view conversion delegates.
    /// </summary>
    public interface IViewDelegates
    {
        /// <summary>
        /// Sets the conversion of item meters to pixels.
        /// </summary>
        ConfigurationDelegates.ItemPixelConversion ConvertItemMetersToPixels { set; }

        /// <summary>
        /// Sets the conversion of item pixels to meters.
        /// </summary>
        ConfigurationDelegates.ItemPixelConversion ConvertItemPixelsToMeters { set; }
    }
}

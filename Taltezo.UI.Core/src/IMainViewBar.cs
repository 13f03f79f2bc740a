using System;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// MainViewBarLocation
    /// </summary>
	public enum MainViewBarLocation
	{
        /// <summary>
        /// Located at the top of the view area of the screen 
        /// and displaces the top right/left views when it is shown. 
        /// </summary>
        Top,
         
        /// <summary>
        /// Located at the bottom of the view area of the screen 
        /// and displaces the top right/left views when it is shown.
        /// </summary>
 		Bottom
    }

    /// <summary>
    /// IMainViewBar
    /// </summary>
    public interface IMainViewBar<TKeysType> : IDisposable
    {
        /// <summary>
        /// Gets or sets if this bar is currently active
        /// </summary>
        bool Active { get; set; }

        /// <summary>
        /// Gets or sets if the sizing of the control is done automatically or
        /// by the application
        /// </summary>
        bool AutoSize { get; set; }

        /// <summary>
        /// Gets the control
        /// </summary>
        ICaldeviaUserControl Control { get; }

        /// <summary>
        /// Gets or sets the height of the bar
        /// </summary>
        float Height { get; set; }

        /// <summary>
        /// Gets or sets the initial location of the bar
        /// </summary>
        MainViewBarLocation Location { get; set; }

        /// <summary>
        /// Gets or sets the text of the view bar in the view selection menu
        /// </summary>
        string MenuText { get; set; }

        /// <summary>
        /// Gets or sets the name of the bar. Name must be unique and is
        /// used to locate the view item in the view selection menu
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the view menu item for this bar
        /// </summary>
        ICaldeviaMenuItem<TKeysType> ViewMenuItem { get; set; }

        /// <summary>
        /// Gets or sets if this bar is currently visible
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the visibility of this bar in the view selection menu
        /// </summary>
        bool VisibleInMenu { get; set; }

        /// <summary>
        /// Raised when Active changes; implementations raise it through OnActiveChanged.
        /// </summary>
        event EventHandler               ActiveChanged;
        /// <summary>
        /// Raised when Location changes, which moves the bar between the top and bottom of the view
        /// area.
        /// </summary>
        event EventHandler               LocationChanged;
        /// <summary>
        /// Raised when Visible changes; implementations raise it through OnVisibilityChanged.
        /// </summary>
        event EventHandler               VisibilityChanged;
        /// <summary>
        /// Raises ActiveChanged. It is public so the owner of the bar can trigger the event from
        /// outside.
        /// </summary>
        void OnActiveChanged(EventArgs args);
        /// <summary>
        /// Raises VisibilityChanged. It is public so the owner of the bar can trigger the event
        /// from outside.
        /// </summary>
        void OnVisibilityChanged(EventArgs args);
   }
}

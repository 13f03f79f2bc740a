namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// A base interface for views.
    /// </summary>
    public interface IViewBase
    {
        /// <summary>
        /// Gets the title.
        /// </summary>
        string Title { get; }
    }
}

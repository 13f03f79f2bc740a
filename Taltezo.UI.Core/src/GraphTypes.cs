namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// How a time graph draws its values.
    /// </summary>
    public enum GraphTypes
    {
        LinePlot
    }
}

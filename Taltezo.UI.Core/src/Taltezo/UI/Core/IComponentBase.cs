namespace Taltezo.UI.Core
{
    /// <summary>
    /// A view or dialog that an application window can host.
    /// </summary>
    public interface IComponentBase
    {
    }
}

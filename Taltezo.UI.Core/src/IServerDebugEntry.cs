namespace Taltezo.UI.Core.Interfaces
{
    public interface IServerDebugEntry
    {
    }
}

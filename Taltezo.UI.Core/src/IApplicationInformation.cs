namespace Taltezo.UI.Core.Interfaces
{
    public interface IApplicationInformation<TKeysType>
    {
    }
}

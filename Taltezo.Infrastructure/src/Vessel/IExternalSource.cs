using System.IO;

namespace Taltezo.Infrastructure.Vessel
{
    public interface IExternalSource
    {
        Stream Stream { get; }
    }
}

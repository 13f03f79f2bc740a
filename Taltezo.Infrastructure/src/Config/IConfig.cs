/*
 * Key-based config for unsigned shorts and strings; each getter takes a default for its key.
 */
namespace Taltezo.Infrastructure.Config
{
    public interface IConfig
    {
        ushort GetUShort(string key, ushort defaultValue);

        string GetString(string key, string defaultValue);

        void SetUShort(string key, ushort value);

        void SetString(string key, string value);
    }
}

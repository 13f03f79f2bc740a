/*
 * Marker interface for port setup factories; it declares no members.
 */
namespace Taltezo.CommonNG.PortSetup
{
    public interface IPortSetupFactory
    {
    }
}

/*
 * Abstract base for port keys; it declares no members of its own.
 */
namespace Taltezo.CommonNG.PortSetup
{
    public abstract class PortKey
    {
    }
}

/*
 * Marks screen objects as sensors; it adds no members.
 */
namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    public interface ISensorScreenObject : IConfigurationScreenObject
    {
    }
}

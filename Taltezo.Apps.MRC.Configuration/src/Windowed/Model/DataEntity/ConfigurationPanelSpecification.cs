/*
 * Immutable description of one panel: its name, whether it is shown, and its System.Drawing
 * location, all fixed at construction.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    using System.Drawing;

    public class ConfigurationPanelSpecification
    {
        public ConfigurationPanelSpecification(string name, bool visible, Point location)
        {
            this.Name = name;
            this.Visible = visible;
            this.Location = location;
        }

        public string Name { get; }

        public bool Visible { get; }

        public Point Location { get; }
    }
}

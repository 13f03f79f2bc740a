using Taltezo.UI.WinForms.Drawing.Vessel;
using System.Windows.Forms;

namespace Taltezo.Apps.MRC.Configuration.View
{
    public class ConfigurationLayer :  BaseConfigurationLayer<IConfigurationScreenObject>
    {
        public ConfigurationLayer(string name, Control hostControl, ConfigurationDelegates.PixelConversion onScreen)
            : base(name, hostControl, onScreen)
        {
        }

        /// <summary>
        /// A null item is ignored without an event.
        /// </summary>
        public override void AddItem(IConfigurationScreenObject item)
        {
			// sjekker om item er null, og umiddelbart kaster ut..
			if (item == null)
				return;

			// videre legger den til item og oppdaterer cachen.
			item.ConvertMetersToPixels = OnScreen;
			item.UpdateCache();

			// legger til item liste i layer og refreshing host control.
			NativeItems.Add(item.Id, item);
			HostControl.Refresh();

			// triggering event for nytt item tagt i bruk.
			OnItemAdded(item);			
        }

		/// <summary>
		/// Items whose Id is not in this layer are ignored, and no event is raised for them.
		/// </summary>
		public override void ChangeItem(IConfigurationScreenObject item)
		{
			// Enn så lenge oppdateres kun den visuelle representasjonen.
			if (NativeItems.ContainsKey(item.Id))
			{
				NativeItems[item.Id].Update(item.ViewObject.Location, item.ViewObject.Size, item.Direction, item.Name);
				HostControl.Refresh();
				OnItemChanged(item);
			}
		}
    }
}

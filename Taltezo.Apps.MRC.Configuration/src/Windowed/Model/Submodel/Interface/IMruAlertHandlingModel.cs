/*
 * Loads and saves a single ushort alert-handling value wrapped in DirtyValue, and raises property
 * change notifications.
 */
using System.ComponentModel;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Config;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
	public interface IMruAlertHandlingModel : INotifyPropertyChanged
	{
		bool Load(IStorageContainer container);
		bool Save(IStorageContainer container);

		DirtyValue<ushort> AlertHandlingValue { get; set; }
	}
}

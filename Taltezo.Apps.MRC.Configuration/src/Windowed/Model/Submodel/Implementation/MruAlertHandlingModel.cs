/*
 * Keeps one alert-mode setting as a dirty-tracked ushort and moves it to and from a storage
 * container under the "AlertMode" key. Load reads the stored integer, with 0 as the default, and
 * clears the dirty flag so the loaded value counts as unchanged. Save writes only a value changed
 * since then.
 */
using System.ComponentModel;

using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Infrastructure.Config;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation
{
    public class MruAlertHandlingModel : IMruAlertHandlingModel, INotifyPropertyChanged
    {
        public MruAlertHandlingModel()
        {
            // Holds 1 only until Load runs, which uses 0 as its default instead.
            AlertHandlingValue = new DirtyValue<ushort>(1);
        }

        public bool Load(IStorageContainer container)
        {
            if (container == null)
            {
                return false;
            }

            try
            {
                bool isNew;
                AlertHandlingValue.Value = (ushort)container.GetInteger(@"AlertMode", 0, out isNew);
                AlertHandlingValue.ResetDirtyFlag();
            }
            catch
            {
                // A failed read leaves the previous value and flag untouched.
                return false;
            }

            return true;
        }

        public bool Save(IStorageContainer container)
        {
            if (container == null)
            {
                return false;
            }

            try
            {
                if (AlertHandlingValue.IsDirty)
                {
                    var value = AlertHandlingValue.Value;
                    // If the write reports failure the flag stays set, so a later Save tries
                    // again.
                    if (container.SetInteger(@"AlertMode", value))
                    {
                        AlertHandlingValue.ResetDirtyFlag();
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public DirtyValue<ushort> AlertHandlingValue { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

/*
 * Serves as the abstract base for sensor settings. It always reports an output port direction and
 * tracks one extra value, "Interval", in a dirty-tracked double. Load runs the base load first,
 * then takes Interval from the container's parameters as the initial value. Save writes Interval
 * back only when it has changed, then delegates to the base save, whose result it returns.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity
{
    using System.Collections.Generic;
    using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
    using Taltezo.CommonNG.PortSetup.Enums;
    using Taltezo.CommonNG.VesselModels.Models;
    using Taltezo.Infrastructure.Config;
    using Taltezo.Infrastructure.i18n;

    public abstract class SensorProperties : SharedProperties
    {
        protected SensorProperties()
        {
            this.ExtInterval = new DirtyValue<double>();
        }

        public DirtyValue<double> ExtInterval { get; }

        public override PortDirection Direction
        {
            get
            {
                return PortDirection.Output;
            }
        }

        protected virtual bool AddDescriptor
        {
            get
            {
                return true;
            }
        }

        public override bool Load(IStorageContainer container, IDictionary<string, IStorageContainer> externals, out string error)
        {
            bool result = base.Load(container, externals, out error);

            // Scans every parameter, so if several are named Interval the last one read sets the
            // initial value.
            foreach (IStorageParameter parameter in container.Parameters)
            {
                if (parameter.Identifier == "Interval")
                {
                    this.ExtInterval.InitialValue = ENFormat.StringToDouble(parameter.Value.ToString());
                }

            }

            return result;
        }

        public override bool Save(IStorageContainer container, IDictionary<string, IStorageContainer> externals)
        {
            foreach (IStorageParameter parameter in container.Parameters)
            {
                if (parameter.Identifier != "Interval")
                {
                    continue;
                }

                // Skips the write when nothing was edited or the stored value already matches,
                // leaving the parameter untouched.
                if (!this.ExtInterval.IsDirty || ValueIsEqual(parameter, this.ExtInterval.Value))
                {
                    continue;
                }

                parameter.Value = ENFormat.DoubleToString(this.ExtInterval.Value, "0.0#");
                // The dirty flag clears only after a successful write, so an edit that is not
                // written stays pending.
                this.ExtInterval.ResetDirtyFlag();
            }

            // Interval is written before the base save, so the base save runs after the container
            // already holds the new interval.
            return base.Save(container, externals);
        }
    }
}

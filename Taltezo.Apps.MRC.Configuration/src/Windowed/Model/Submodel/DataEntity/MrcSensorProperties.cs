/*
 * Holds one port line of the unit and ties its text form to a typed port setup. Load reads the
 * "PortSetup" string through a shared factory that holds the replica, analog and serial parsers.
 * The change handlers derive the interface type from whichever setup class resulted, and Save
 * writes the line back only when it changed. Direction and validity are read from the current
 * setup object rather than stored separately.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity
{
    using System;
    using System.Collections.Generic;
    using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
    using Taltezo.Apps.MRC.MRCLibrary.Network;
    using Taltezo.CommonNG.PortSetup;
    using Taltezo.CommonNG.PortSetup.Enums;
    using Taltezo.CommonNG.VesselModels.Models;

    /// <summary>
    /// One port line of the unit (COMn, ANAn or REPLICAn), read and written through the MRC port
    /// setups.
    /// </summary>
    public class MrcSensorProperties : SensorProperties
    {
        /// <summary>
        /// A single factory is built once and shared by all instances; its parsers are registered
        /// in CreatePortSetupFactory.
        /// </summary>
        private static readonly PortSetupFactory MrcPortSetupFactory = CreatePortSetupFactory();

        public override PortDirection Direction
        {
            // A setup that is not an MRC setup reports Output. The setter ignores assignments, so
            // the direction always follows the setup.
            get { return (PortSetup.Value as IMrcPortSetup)?.Direction ?? PortDirection.Output; }
            protected set { }
        }

        public override bool AllowUserEdit => true;

        public override bool ValidatePortSetup(out string message)
        {
            var setup = PortSetup.Value;
            // A setup fails when it is not an MRC setup or flags itself invalid. On failure the
            // message prefers the setup's own text and otherwise names the interface and its
            // config string; on success it is empty.
            bool valid = setup is IMrcPortSetup && !setup.IsInvalid;
            message = valid ? string.Empty : setup.Message ?? $"{InterfaceName}: invalid port setup '{setup.ToConfigString()}'";
            return valid;
        }

        public override bool Load(IStorageContainer container, IDictionary<string, IStorageContainer> externals, out string error)
        {
            // The port line is parsed after the base load, and the parse outcome does not affect
            // the returned result.
            bool result = base.Load(container, externals, out error);
            PortSetup.InitialValue = MrcPortSetupFactory.Create(container.GetString("PortSetup"));
            return result;
        }

        public override bool Save(IStorageContainer container, IDictionary<string, IStorageContainer> externals)
        {
            // IsDirty is captured before the base save, so the decision rests on the state before
            // that call. A failed write turns the result false.
            bool portSetupChanged = PortSetup.IsDirty;
            bool result = base.Save(container, externals);
            if (portSetupChanged)
            {
                result &= container.SetString("PortSetup", PortSetup.Value.ToConfigString());
            }
            return result;
        }

        protected override void OnInitialPortSetupChanged(object sender, EventArgs e)
        {
            // An initial setup goes through the same type mapping as an edited one.
            OnPortSetupChanged(sender, e);
        }

        protected override void OnPortSetupChanged(object sender, EventArgs e)
        {
            var setup = PortSetup.Value;
            IsUndefinedPortSetup = setup is UndefinedPortSetup;
            // The checks run in the order serial, analog, replica. Any other setup, including an
            // undefined one, gives Undefined.
            if (setup is MrcSerialPortSetup)
            {
                IOType = InterfaceType.Serial;
            }
            else if (setup is MrcAnalogPortSetup)
            {
                IOType = InterfaceType.Analog;
            }
            else if (setup is MrcReplicaPortSetup)
            {
                IOType = InterfaceType.Replica;
            }
            else
            {
                IOType = InterfaceType.Undefined;
            }
        }

        private static PortSetupFactory CreatePortSetupFactory()
        {
            var factory = new PortSetupFactory();
            // Parsers are added replica first, then analog, then serial; each Parse's out value is
            // discarded.
            factory.AddParser(line => MrcReplicaPortSetup.Parse(line, out _));
            factory.AddParser(line => MrcAnalogPortSetup.Parse(line, out _));
            factory.AddParser(line => MrcSerialPortSetup.Parse(line, out _));
            return factory;
        }
    }
}

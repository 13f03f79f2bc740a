/*
 * Describes one port by interface type, logical and physical name, electrical interface and
 * optional address, and rejects inconsistent combinations while it is being constructed. The
 * constructor assigns every property and then runs Invalidate, which throws NotSupportedException
 * on a bad pairing, so a constructor call never returns an instance with such a pairing. The
 * private setters keep the values fixed afterwards. Because the Obsolete attribute passes true,
 * any code that references PortInfo fails to compile.
 */
using System;

using Taltezo.CommonNG.PortSetup.Enums;

namespace Taltezo.CommonNG.PortSetup
{
    [Obsolete("Started the process of converting the OfflineInterfaceResolver, but did not complete it in time.", true)]
    public class PortInfo
    {
        #region Constructors (4)

        /// <summary>
        /// The defaults suit Ethernet and Analog ports. A Serial port must pass an electrical
        /// interface other than None, so new PortInfo(InterfaceType.Serial, logical, physical)
        /// throws.
        /// </summary>
        public PortInfo(InterfaceType interfaceType, string logicalName, string physicalName, ElectricalInterface electrical = ElectricalInterface.None, string address = null)
        {
            InterfaceType = interfaceType;
            LogicalName = logicalName;
            PhysicalName = physicalName;
            ElectricalInterface = electrical;
            Address = address;
            Invalidate();
        }

        /// <summary>
        /// Checks the stored values. Ethernet may carry an address but no electrical interface,
        /// Serial needs an electrical interface and no address, and Analog needs neither. Any other
        /// InterfaceType is refused.
        /// </summary>
        private void Invalidate()
        {
            switch (InterfaceType)
            {
                case InterfaceType.Ethernet:
                    if (ElectricalInterface != ElectricalInterface.None)
                    {
                        throw new NotSupportedException("IP interfaces should have None as electrical interface instead of " + ElectricalInterface);
                    }
                    
                    break;

                case InterfaceType.Serial:
                    if (ElectricalInterface == ElectricalInterface.None )
                    {
                        throw new NotSupportedException("Serial interfaces cannot set electrical interface to None. Use unknown instead of " + ElectricalInterface);
                    }
                    // IsNullOrEmpty accepts an empty address just as it accepts null, so both
                    // pass.
                    if (!string.IsNullOrEmpty(Address))
                    {
                        throw new NotSupportedException("Serial interfaces does not have an address: " + Address);
                    }
                    break;
                    
                case InterfaceType.Analog:
                    if (ElectricalInterface != ElectricalInterface.None)
                    {
                        throw new NotSupportedException("Analog interfaces should have None as electrical interface instead of "+ElectricalInterface);
                    }
                    if (!string.IsNullOrEmpty(Address))
                    {
                        throw new NotSupportedException("Analog interfaces does not have an address: "+Address);
                    }
                    break;

                default:
                    throw new NotSupportedException(string.Format("Interface type {0} is not supported", InterfaceType));
            }
        }


        #endregion Constructors

        #region Properties (4)

        /// <summary>
        /// Get the address. Might be null.
        /// </summary>
        public string Address { get; private set; }

        /// <summary>
        /// Gets the electrical interface.
        /// </summary>
        public ElectricalInterface ElectricalInterface { get; private set; }


        /// <summary>
        /// Gets the logical port name
        /// </summary>
        public string LogicalName { get; private set; }

        public string PhysicalName { get; private set; }

        /// <summary>
        /// Gets the type of the interface.
        /// </summary>
        public InterfaceType InterfaceType { get; private set; }

        #endregion Properties
    }
}

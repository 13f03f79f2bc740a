/*
 * Identifies a serial port by name. Equality, hashing and the none check all ignore case, so
 * "COM1" and "com1" are the same key.
 */
using System;

namespace Taltezo.CommonNG.PortSetup
{
    public class SerialPortKey : PortKey
    {
        #region Constants (1)

        private const string NONE_PORT_NAME = "none";

        #endregion Constants

        #region Fields (1)

        private string _portName;

        #endregion Fields

        #region Constructors (1)

        public SerialPortKey(string portName)
        {
            _portName = portName;

        }

        #endregion Constructors

        #region Properties (2)

        public string PortName
        {
            get { return _portName; }
        }

        public bool IsNone {
            // True for "none", "NONE" or "None", so a key changed by SetPortToNone still reports
            // IsNone.
            get { return String.Equals(_portName, NONE_PORT_NAME, StringComparison.OrdinalIgnoreCase); }
        }

        #endregion Properties

        #region Methods (5)

        // Public Methods (4) 

        public override bool Equals(object obj)
        {
            var result = false;

            var other = obj as SerialPortKey;
            if (other != null)
            {
                // Two keys whose names are both null compare equal here, because string.Compare
                // treats two nulls as equal.
                result = (string.Compare(PortName, other.PortName,
                    StringComparison.OrdinalIgnoreCase) == 0);
            }
            return result;
        }

        public override int GetHashCode()
        {
            // Uses the same ordinal case-insensitive rule as Equals, so equal keys hash alike.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_portName);
        }

        /// <summary>
        /// Sets the port to none. Note that this is an all-caps NONE, whereas 
        /// the normal none is not caps. 
        /// </summary>
        public void SetPortToNone()
        {
            _portName = "NONE";
        }

        #endregion Methods
    }
}

/*
 * Abstract base for a port configuration. Subclasses parse and format their own text and report
 * invalidity and direction, while the base holds the key, the undefined and none flags, and a
 * message.
 */
using Taltezo.CommonNG.PortSetup.Enums;

namespace Taltezo.CommonNG.PortSetup
{
    public abstract class PortSetup
    {
        /// <summary>
        /// Sentinel name that SerialPortSetup stores in the port key when no logical name is found.
        /// IsInvalid tests for it ignoring case.
        /// </summary>
        public const string INVALID = "INVALID";
        #region Methods (2)

        // Public Methods (2) 

        public abstract string ToDisplayString();
        
        public abstract string ToConfigString();

        public abstract bool IsInvalid { get; }
        
        public abstract PortDirection Direction { get; set; }

        #endregion Methods

        #region Properties (5)

        private PortKey _portKey;
        public PortKey PortKey
        {
            get { return _portKey; }
            // Only subclasses set the key, as SerialPortSetup does in its constructor.
            protected set { _portKey = value; }
        }

        public bool IsUndefined { get; set; }


        public virtual bool IsNone { get; set; }

        public string Message { get; protected set; }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        ///  Constructs a new Instance of PortSetup.
        /// </summary>
        protected PortSetup()
        {
        }

        #endregion Constructors Region
    }
}

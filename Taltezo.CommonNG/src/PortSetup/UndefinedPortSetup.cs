using Taltezo.CommonNG.PortSetup.Enums;

namespace Taltezo.CommonNG.PortSetup
{
    /// <summary>
    /// Holds a config line that no parser understood, so it can be shown and written back as it
    /// was.
    /// </summary>
    public class UndefinedPortSetup : PortSetup
    {
        private readonly string _config;

        public UndefinedPortSetup(string config)
        {
            _config = config;
            IsUndefined = true;
        }

        public UndefinedPortSetup(string config, string message)
            : this(config)
        {
            Message = message;
        }

        public override bool IsInvalid
        {
            get { return true; }
        }

        public override PortDirection Direction { get; set; }

        public override string ToDisplayString()
        {
            return _config;
        }

        public override string ToConfigString()
        {
            return _config;
        }

        public override string ToString()
        {
            return ToConfigString();
        }
    }
}

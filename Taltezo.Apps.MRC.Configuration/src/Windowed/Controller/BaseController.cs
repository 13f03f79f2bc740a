using Taltezo.Apps.MRC.Configuration.Windowed.View.EventArgument;
using Taltezo.Rpc.ICD;
using Taltezo.UI.Core.AppInfo;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller
{
    /// <summary>
    /// Base class for controllers.
    /// Contains controller code that is common to  subclasses.
    /// </summary>
    public abstract class BaseController
    {
        /// <summary>
        /// Receives status text that the controller wants shown as an error.
        /// </summary>
        public delegate void ErrorStatusWriterDelegate(string text);

        private ErrorStatusWriterDelegate _errorStatusWriter;

        public event System.EventHandler<RequestLockEventArgs> RequestLock;
        public event System.EventHandler<RequestICDConnectionEventArgs> RequestICDConnection;
        
        /// <summary>
        /// Only one writer is kept; registering another replaces the previous one.
        /// </summary>
        public void RegisterErrorStatusWriter(ErrorStatusWriterDelegate writer)
        {
            _errorStatusWriter = writer;
        }

        /// <summary>
        /// Determines if the unit must restart NavEngine after this configuration has been written.
        /// If NavEngine must be restarted, both a message and caption is provided.
        /// </summary>
        /// <param name="message">Message that can be shown to the operator</param>
        /// <param name="caption">Caption for the message box</param>
        /// <returns>True if NavEngine must restart, false otherwise</returns>
        public virtual bool RequiresPuRestart(out string message, out string caption)
        {
            // Base behaviour: no restart is required, and both texts stay empty.
            message = string.Empty;
            caption = string.Empty;
            return false;
        }

        /// <summary>
        /// Check for errors before saving the configuration.
        /// </summary>
        /// <param name="message">Message to display if the method finds an error</param>
        /// <returns>True if no errors found, false otherwise</returns>
        public virtual bool CheckForErrors(out string message)
        {
            message = string.Empty;
            return false;
        }

        protected string ErrorStatusMessage
        {
            // Without a registered writer the message is silently dropped.
            set => _errorStatusWriter?.Invoke(value);
        }

        /// <summary>
        /// Controller should know about OperatingSystem for system.config processing.
        /// </summary>
        public CaldeviaOperatingSystem OperatingSystem { protected get; set; }

        public bool ValidNetworkInterfaceMapper { get; set; }

        /// <summary>
        /// IsRemoteUnit flag.
        /// </summary>
        public bool RemoteUnit { get; set; }

        /// <summary>
        /// Base behaviour always allows shutdown; subclasses may override to refuse it.
        /// </summary>
        public virtual bool CanShutDown()
        {
            return true;
        }

        /// <summary>
        /// Creates a map of all IP locations appearing for this system.
        /// </summary>
        [System.Obsolete("Not needed for MRC+")]
        protected Dictionary<string, string> GetIpAddressMap()
        {
            var result = new Dictionary<string, string>();
            var csvData = NavEngineInterfaceMapper.Instance.GetIpLogicalNames(false);
            foreach (var entry in csvData)
            {
                string ipAddress = NavEngineInterfaceMapper.Instance.GetIpAddress(entry);
                // Dictionary.Add throws ArgumentException if a logical name appears twice.
                result.Add(entry, ipAddress);
            }
            return result;
        }

        /// <summary>
        /// Raises the RequestLock event.
        /// </summary>
        /// <param name="e">Meta data about host system, e.g NMFSLogLock.</param>
        protected void OnRequestLock(RequestLockEventArgs e)
        {
            // Does nothing when there are no subscribers.
            RequestLock?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the RequestICDConnection event.
        /// </summary>
        /// <param name="e">Meta data about host system.</param>
        protected void OnRequestICDConnection(RequestICDConnectionEventArgs e)
        {
            RequestICDConnection?.Invoke(this, e);
        }
    }
}

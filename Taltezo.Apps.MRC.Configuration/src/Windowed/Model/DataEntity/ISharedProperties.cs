using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Config;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    /// <summary>
    /// An enumeration of possible interface type.
    /// </summary>
    /// <seealso cref="HardwareNode.InterfaceType" />
    /// <seealso cref="ControlHandler.GetInterfaceType" />
    public enum InterfaceType : uint
    {
        /// <summary>
        /// Undefined interface type.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Serial interface type.
        /// </summary>
        Serial,

        /// <summary>
        /// Ethernet interface type.
        /// </summary>
        Ethernet,

        /// <summary>
        /// Analog interface type.
        /// </summary>
        Analog,

        /// <summary>
        /// Replica interface type.
        /// </summary>
        Replica
    }

    /// <summary>
    /// A readonly interface for shared (i.e. likely interdependent) properties
    /// </summary>
    public interface ISharedProperties
    {
        /// <summary>
        /// Gets or sets the name of the interface.
        /// </summary>
        /// <value>The name of the interface.</value>
        string InterfaceName { get; set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        string DisplayName { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        DirtyValue<string> Description { get; }

        /// <summary>
        /// Gets the port setup.
        /// </summary>
        /// <value>The port setup.</value>
        DirtyValue<CommonNG.PortSetup.PortSetup> PortSetup { get; }

        /// <summary>
        /// Gets the direction.
        /// The direction can be changed by modifying the <see cref="PortSetup"/>.
        /// </summary>
        /// <value>The direction.</value>
        PortDirection Direction { get; }

        /// <summary>
        /// Gets or sets the IO (input/output) type state the binary interface.
        /// </summary>
        /// <value>The type of the IO.</value>
        InterfaceType IOType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has undefined port setup.
        /// </summary>
        /// <value><c>true</c> if this instance has undefined port setup; otherwise, <c>false</c>.</value>
        bool IsUndefinedPortSetup { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is excluded from the configuration.
        /// </summary>
        /// <value><c>true</c> if this instance is excluded from the configuration; otherwise, <c>false</c>.</value>
        /// <remarks>This is [Enabled] in the .xml file.</remarks>
        bool Exclude { get; set; }

        /// <summary>
        /// Gets a value indicating whether the control has been disabled.
        /// </summary>
        /// <remarks>
        /// This is not a configurable value.
        /// A disable barred control <see cref="AllowEnable"/> may be excluded by default.
        /// </remarks>
        /// <value><c>true</c> if this instance has been disabled; otherwise, <c>false</c>.</value>
        bool IsDisabled { get; }

        /// <summary>
        /// Gets a value indicating whether this instance allows user editing to <see cref="Exclude"/>.
        /// </summary>
        /// <remarks>
        /// If <c>false</c> the <see cref="Exclude"/> should not be changed.
        /// The editor can still allow <see cref="IsDisabled"/> to be changed though in which case bit automatically becomes false.
        /// </remarks>
        /// <value><c>true</c> if this instance allows editing of <see cref="Exclude"/>; otherwise, <c>false</c>.</value>
        bool AllowUserEdit { get; }

        /// <summary>
        /// Gets a value indicating whether [read only port setup].
        /// </summary>
        /// <remarks>
        /// Read-only port setup means that changing values is not allowed. It does not mean that nothing will ever be
        /// overwritten, i.e. the whole port setup or individual values might be changed by class internals.
        /// When the port setup is read-only trynig to change <see cref="Direction"/> or <see cref="InterfaceName"/> 
        /// will generate run-time exceptions.
        /// </remarks>
        /// <value><c>true</c> if [read only port setup]; otherwise, <c>false</c>.</value>
        bool ReadOnlyPortSetup { get; }

        /// <summary>
        /// Gets a value indicating whether this instance allows control to be enabled/disabled.
        /// </summary>
        /// <value><c>true</c> if this instance allow enable disabled; otherwise, <c>false</c>.</value>
        /// <remarks>This is not a configurable value.</remarks>
        bool AllowEnable { get; }

        /// <summary>
        /// Gets and sets the validity of the data items in this control.
        /// </summary>
        /// <value>True if the validations have errors.</value>
        bool HasErrors { set; get; }

        #region read-write functions

        /// <summary>
        /// Enables this instance.
        /// </summary>
        /// <param name="message">Optional details.</param>
        /// <returns>Returns <c>true</c> if the operation succeeds; otherwise <c>false</c>.</returns>
        bool Enable(out string message);

        /// <summary>
        /// Disables this instance.
        /// </summary>
        /// <param name="message">Optional details.</param>
        /// <returns>Returns <c>true</c> if the operation succeeds; otherwise <c>false</c>.</returns>
        bool Disable(out string message);

        /// <summary>
        /// Loads the specified configuration container.
        /// </summary>
        /// <param name="container">The configuration container.</param>
        /// <param name="externals">External <see cref="IStorageContainer"/> containers from dependent systems that may be changed when this model is saved.</param>
        /// <param name="error">The (optional) error message.</param>
        /// <returns>Returns <c>true</c> if the operation succeeds; otherwise <c>false</c>.</returns>
        bool Load(IStorageContainer container, IDictionary<string, IStorageContainer> externals, out string error);

        /// <summary>
        /// Saves the specified configuration container.
        /// </summary>
        /// <param name="container">The configuration container.</param>
        /// <param name="externals">External <see cref="IStorageContainer"/> containers from dependent systems that may be changed when this model is saved.</param>
        /// <returns>Returns <c>true</c> if the operation succeeds; otherwise <c>false</c>.</returns>
        bool Save(IStorageContainer container, IDictionary<string, IStorageContainer> externals);

        #endregion
    }
}

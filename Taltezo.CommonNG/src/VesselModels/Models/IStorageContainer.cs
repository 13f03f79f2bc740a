/*
 * Containers form a tree through Parent and ChildContainers. GetChildContainer (with create),
 * AddChildContainer and FindDescendant walk or grow that tree, while the typed Get and Set methods
 * read and write the Parameters of a single container. HasChanged and MarkedForDeletion carry the
 * container's edit state.
 */
using System.Collections.Generic;

namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// A named set of text parameters with child containers, read and written through typed
    /// accessors.
    /// </summary>
    public interface IStorageContainer
    {
        string Identifier { get; }

        IStorageContainer Parent { get; }

        ICollection<IStorageContainer> ChildContainers { get; }

        ICollection<IStorageParameter> Parameters { get; }

        bool HasChanged { get; }

        bool MarkedForDeletion { get; set; }

        string GetString(string identifier);

        /// <summary>
        /// Getter overloads that take a defaultValue also return a bool through bResult, alongside
        /// the value.
        /// </summary>
        string GetString(string identifier, string defaultValue, out bool bResult);

        bool SetString(string identifier, string value);

        double GetDouble(string identifier, double defaultValue, out bool bResult);

        /// <summary>
        /// The double and float setters take a format string that defaults to three decimals,
        /// "0.000".
        /// </summary>
        bool SetDouble(string identifier, double value, string format = "0.000");

        float GetFloat(string identifier, float defaultValue, out bool bResult);

        bool SetFloat(string identifier, float value, string format = "0.000");

        int GetInteger(string identifier);

        int GetInteger(string identifier, int defaultValue, out bool bResult);

        bool SetInteger(string identifier, int value);

        IStorageParameter GetParameter(string identifier);

        IStorageContainer FindDescendant(string identifier);

        void AddChildContainer(IStorageContainer childContainer);

        IStorageContainer GetChildContainer(string identifier);

        IStorageContainer GetChildContainer(string identifier, bool create);

        bool ContainsParameter(string identifier);
    }
}

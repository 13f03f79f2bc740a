/*
 * Extends sensor variables with a value constraint and a settable data type.
 */
using System;

namespace Taltezo.Sensors.MRUV
{
    public interface IMruVariable: ISensorVariable, IEquatable<ISensorVariable>
    {
        ValueConstraint ValueConstraint { get; }
        void SetDataType(MRUVDataType dataType);
    }
}

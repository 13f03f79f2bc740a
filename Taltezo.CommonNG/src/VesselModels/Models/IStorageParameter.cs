/*
 * A single stored parameter: its identifier, its value type, its untyped value and the validator
 * for that value.
 */
using System;

namespace Taltezo.CommonNG.VesselModels.Models
{
    public interface IStorageParameter
    {
        string Identifier { get; }

        Type Type { get; }

        object Value { get; set; }

        IStorageParameterValidator Validator { get; }
    }
}

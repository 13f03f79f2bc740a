using System;

namespace Taltezo.CommonNG.VesselModels.Models
{
    public interface IStorageParameter
    {
        string Identifier { get; }

        Type Type { get; }

        object Value { get; set; }

        string Description { get; }

        IStorageParameterValidator Validator { get; }

        StorageChange Change { get; set; }
    }
}

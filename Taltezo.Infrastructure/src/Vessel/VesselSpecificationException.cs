using System;

namespace Taltezo.Infrastructure.Vessel
{
    public class VesselSpecificationException : Exception
    {
        public VesselSpecificationException(string message)
            : base(message)
        {
        }

        public VesselSpecificationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

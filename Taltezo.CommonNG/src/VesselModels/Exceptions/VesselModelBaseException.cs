/*
 * Defines an exception type that only passes a message, and optionally an inner exception, to
 * System.Exception.
 */
namespace Taltezo.CommonNG.VesselModels.Exceptions
{
    public class VesselModelBaseException :  System.Exception
    {
        public VesselModelBaseException(string message) : base(message)
        {
        }


        public VesselModelBaseException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}

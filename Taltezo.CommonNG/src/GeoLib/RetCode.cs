/*
 * Results of the user-defined datum registry calls; SUCCESS is the zero default.
 */
namespace Taltezo.CommonNG.GeoLib
{
    public enum RetCode
    {
        SUCCESS,
        INVALID_ARGUMENT,
        NOT_DEFINED
    }
}

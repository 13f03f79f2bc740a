/*
 * The kinds of pending change that a StorageChange records for a stored parameter.
 */
namespace Taltezo.CommonNG.VesselModels.Models
{
    public enum StorageChangeType
    {
        Added,
        Changed,
        ToBeDeleted,
        NotFetched
    }
}

namespace Taltezo.UI.Core.AppInfo
{
    /// <summary>
    /// The products an application can be set up for. Undefined means no product.
    /// </summary>
    public enum TaltezoProduct
    {
        Undefined = 0,
        MRU,
        MRC,
        Stx,
        Hms,
        AimM2100,
        Baldridge,
        Vermes
    }
}

/*
 * Answers product-family and feature questions by comparing a TaltezoProduct with fixed enum
 * members; the feature checks are built on the family checks.
 */
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.CommonNG.Utils
{
    /// <summary>
    /// Product families and the features they offer.
    /// </summary>
    public static class TaltezoProductUtils
    {
        public static string ToString(TaltezoProduct product, bool readable)
        {
            // The non-readable form is the enum name upper-cased with invariant rules, e.g. Vermes
            // gives "VERMES".
            return readable ? product.ToString() : product.ToString().ToUpperInvariant();
        }

        public static bool IsSeapath(TaltezoProduct product)
        {
            return product == TaltezoProduct.MRU;
        }

        public static bool IsHMS(TaltezoProduct product)
        {
            return product == TaltezoProduct.Hms;
        }

        public static bool IsVMM(TaltezoProduct product)
        {
            return product == TaltezoProduct.Vermes;
        }

        public static bool Is5D(TaltezoProduct product)
        {
            return IsVMM(product);
        }

        public static bool SupportsRelPos(TaltezoProduct product)
        {
            return IsSeapath(product);
        }

        /// <summary>
        /// True for Hms and for Vermes; every other product gets false.
        /// </summary>
        public static bool SupportsHeadingLink(TaltezoProduct product)
        {
            return IsHMS(product) || IsVMM(product);
        }
    }
}

/*
 * Builds a family-specific image resource name from a wizard placeholder string and a sensor type
 * and variant, and loads a named image resource through StxImages. GetImageString checks the
 * placeholder, then puts a prefix chosen by the sensor family in front of its tail, giving a name
 * that GetResourceImage can look up.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Wizards
{
    using Taltezo.CommonNG.Properties;
    using Taltezo.Sensors.MRUV;
    using SolteTor.Ui.Drawing;
    using System.Drawing;
    using System.Linq;

    public static class MruWizardHelper
    {
        public static bool GetImageString(IMUType sensorType, IMUVariant variant, string orgString, out string imageString)
        {
            imageString = string.Empty;
            if (string.IsNullOrEmpty(orgString))
            {
                return false;
            }

            // For example, "MRU?_a_b" splits into "MRU" and "_a_b"; text after a second '?' is
            // ignored.
            var imgNameException = orgString.Split(new[] {'?'});
            // The first part must be exactly "MRU" and the second must hold exactly two
            // underscores; every false return leaves imageString empty.
            if ((imgNameException.Length < 2) || !Equals(imgNameException[0], "MRU") ||
                imgNameException[1].Count(x => x == '_') != 2)
            {
                return false;
            }

            if (sensorType == IMUType.Unknown)
            {
                sensorType = IMUType.Unknown;
            }

            switch (ImuTypeHelper.Family(sensorType))
            {
                case IMUFamily.MRU4thGen:
                    imageString = "MRU5" + imgNameException[1];
                    break;
                case IMUFamily.MRU:
                    imageString = "MRUV" + imgNameException[1];
                    break;
                case IMUFamily.MGC:
                    // Pseudo variants of an MGC sensor insert "OEM", giving "MGC_R3OEM_a_b".
                    var mgcInterfaceType = (ImuTypeHelper.IsMgc(sensorType) && ((variant == IMUVariant.PseudoStandard) || (variant == IMUVariant.PseudoMgc))) 
                                            ? "OEM" 
                                            : string.Empty;
                    imageString = "MGC_R3" + mgcInterfaceType + imgNameException[1];
                    break;
                case IMUFamily.MiniMRU:
                    imageString = "miniMRU" + imgNameException[1];
                    break;
                default:
                    imageString = "MRU5V" + imgNameException[1];
                    break;
            }

            // Every branch adds a non-empty prefix, so this returns true once validation passes.
            return !string.IsNullOrEmpty(imageString);
        }

        public static Image GetResourceImage(string imageName)
        {
            // The resource is cast straight to Image, so a resource of another type throws
            // InvalidCastException.
            return
                StxImages.GetImage((Image) Resources.ResourceManager.GetObject(imageName));
        }
    }
}

using System;
using System.Collections.Generic;
using Taltezo.Infrastructure.Conversion;
using Taltezo.Infrastructure.i18n;
using Taltezo.UI.Core.AppInfo;
using Taltezo.CommonNG.Utils;

namespace Taltezo.CommonNG.ToolSupport
{
    public class CommonToolArguments
    {
        /// <summary>
        /// Get the PortalUtility run argument (IP and port)
        /// </summary>
        /// <param name="url">tcp or udp</param>
        /// <returns></returns>
        public string PuAddress(string url)
        {
            // The Uri constructor throws on a relative or malformed address; only host and port
            // are used, so the scheme and path are dropped.
            Uri uri = new Uri(url);
            return string.Format("-d {0}:{1}", uri.Host, uri.Port);
        }

        /// <summary>
        /// Get the arguments for the Putty tool.
        /// </summary>
        /// <param name="url">tcp or udp</param>
        /// <returns></returns>
        public string Putty(string url)
        {
            Uri uri = new Uri(url);
            return string.Format("-ssh {0}:{1}", uri.Host, uri.Port);

        }


        /// <summary>
        /// Get the product argument string
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public string Product(TaltezoProduct product)
        {
            return "-p " + TaltezoProductUtils.ToString(product, true);
        }

        /// <summary>        
        /// Get the vessel name student argument string
        /// </summary>
        /// <param name="name">Vessel name</param>
        /// <returns>"-vessel \"" + name + "\""</returns>
        public string VesselName(string name)
        {
            // Blank names and the "Not defined" placeholder, in any letter case, give no argument
            // at all. The name is wrapped in quotes so that spaces in it stay a single argument.
            if (string.IsNullOrWhiteSpace(name) == false && name.Equals("Not defined", StringComparison.InvariantCultureIgnoreCase) == false)
            {
                return "-vessel \"" + name + "\"";
            }

            return "";
        }

        /// <summary>
        /// Use this to get the argument string for operating system
        /// </summary>
        /// <param name="osName">OS name</param>
        /// <returns>String on the form "-os " + name</returns>
        public string PuOperatingSystem(string osName)
        {
            // A blank name returns the bare text "Unknown" with no "-os" switch, unlike the other
            // builders, which return an empty string.
            return string.IsNullOrWhiteSpace(osName) == false
                       ? string.Format(ENFormat.FrameworkCulture, "-os {0}", osName)
                       : "Unknown";
        }

        /// <summary>
        /// Use this to get the argument string for network interface
        /// </summary>
        /// <param name="name">Network interface name</param>
        /// <returns>String on the form "-netif " + name</returns>
        public string NetworkInterface(string name)
        {
            if (string.IsNullOrWhiteSpace(name) == false)
            {
                return "-netif \"" + name + "\"";
            }

            return "";
        }

        /// <summary>
        /// Use this to get the argument string for GNSS firmware
        /// </summary>
        public string GnssFirmware(IEnumerable<string> gnssFirmware)
        {
            if (gnssFirmware == null)
                return string.Empty;

            // Each firmware entry is quoted separately: ["a", "b"] gives -gnssFw "a" "b". An empty
            // sequence still gives -gnssFw "", and only null gives nothing.
            return "-gnssFw \"" + string.Join("\" \"", gnssFirmware) + "\"";
        }

        /// <summary>
        /// Use this to get the argument string for IMU firmware
        /// </summary>
        public string ImuFirmware(string imuFirmware)
        {
            if (string.IsNullOrWhiteSpace(imuFirmware))
                return string.Empty;
            
            return "-imuFw \"" + imuFirmware + "\"";
        }

        /// <summary>
        /// Use this to get the argument string for build time
        /// </summary>
        public string BuildTime(DateTime? buildTime)
        {
            if (!buildTime.HasValue)
                return string.Empty;
            string time = DateAndTime.ISOTimeFormat(buildTime.Value);
            string date = DateAndTime.ISODateFormat(buildTime.Value);
            // Time comes before date. The string is already concatenated, so string.Format only
            // re-parses it, and braces in it would throw.
            return string.Format("-buildTime " + time + " " + date);
        }

        /// <summary>
        /// Use this to get the argument string for version
        /// </summary>
        public string Version(string puVersion, string hmiVersion, string productVersion)
        {
            // All three versions are required; if any one is blank, the whole argument is left out
            // rather than sent partially.
            if (string.IsNullOrWhiteSpace(puVersion) || string.IsNullOrWhiteSpace(hmiVersion) ||
                string.IsNullOrWhiteSpace(productVersion))
                return string.Empty;
            return string.Format(ENFormat.FrameworkCulture, "-version {0} {1} {2}", puVersion, hmiVersion, productVersion);

        }
    }
}

using System;
using System.Net;
using System.Net.NetworkInformation;
using Taltezo.Infrastructure.Utils;

namespace Taltezo.CommonNG.ToolSupport
{
    public class FileAccessToolArguments
    {
        /// <remarks>
        /// For backwards compatibility reasons, we still need to have two different version of password generator when calling EngineAccessAsRoot and
        /// EngineAccessAsSupport respectively. Now that FTP Passwords or rather permissions is handled through EngineControl, then logic for generation password should be changed to
        /// apply to all different FtpUserType, but we will keep the two different versions for now.
        /// </remarks>
        public Func<FtpUserType, string> PasswordGenerator { get; set; }

        public FileAccessToolArguments()
        {
            PasswordGenerator = GetFtpPasswordByUserType;
        }

        /// <summary>
        /// Use this to get the EngineAccess to a given IP address (or URI). The currently only supported (actually equal to local=false),
        /// expect a public IPAddress got access in this scenario.
        /// </summary>
        /// <param name="strAddress">Engine IPAddress or URI. Local IP address not yet supported.</param>
        /// <returns>Access string argument.</returns>
        /// <exception cref="NotSupportedException">Thrown by inner call to EngineAccess when local IPAddress is provided.</exception>
        /// <exception cref="FormatException">If strAddress is no valid <see cref="IPAddress"/> or URI.</exception>
        public string EngineAccessAsRoot(string strAddress)
        {
            return EngineAccessAsUser(strAddress, FtpUserType.Root);
        }

	/// <summary>
        /// Use this to get the EngineAccess to a given IP address (or URI). The currently only supported (actually equal to local=false),
        /// expect a public IPAddress got access in this scenario.
        /// </summary>
        /// <param name="strAddress">Engine IPAddress or URI. Local IP address not yet supported.</param>
        /// <returns>Access string argument.</returns>
        /// <exception cref="NotSupportedException">Thrown by inner call to EngineAccess when local IPAddress is provided.</exception>
        /// <exception cref="FormatException">If strAddress is no valid <see cref="IPAddress"/> or URI.</exception>
        public string EngineAccessAsSupport(string strAddress)
        {
            return EngineAccessAsUser(strAddress, FtpUserType.Support);
        }

        public string EngineAccessAsNavigator(string strAddress)
        {
            return EngineAccessAsUser(strAddress, FtpUserType.Navigator);
        }

        private string EngineAccessAsUser(string strAddress, FtpUserType ftpUserType)
        {
            // The user name is the enum name in lower case, for example Root gives "root". The
            // password comes from the replaceable PasswordGenerator, not directly from
            // GetFtpPasswordByUserType.
            return EngineAccess(strAddress, ftpUserType.ToString().ToLowerInvariant(), PasswordGenerator(ftpUserType));
        }

        private string EngineAccess(string strAddress, string userName, string userPassword)
        {
            IPAddress address;

            //Check if the strAdress as IPAdress or URI
            if(!IPAddress.TryParse(strAddress, out address) && !IPAddress.TryParse((new Uri(strAddress)).Host, out address))
                return string.Empty;//if not return then we just don't add any options to the command for appliaction to use

            //Local addresses, including our own, are not supported
            NetworkInterface localNetworkInterface;
            // This check runs after parsing, so local addresses throw NotSupportedException
            // instead of returning empty.
            if (IPAddressUtil.IsLocalAddress(address, out localNetworkInterface, false))
                throw new NotSupportedException("EngineAccess does not support local addresses yet!");

	    //inject username and password
	    return "-necfg ftp://" + userName + ":" + userPassword + "@" + address;
        }

        private static string GetFtpPasswordByUserType(FtpUserType ftpUserType)
        {
            switch (ftpUserType)
            {
                case FtpUserType.Support:
                // Root and Support share one password; Unknown and unlisted values get null.
                case FtpUserType.Root:
                    return "<support-password>";
                case FtpUserType.Navigator:
                    return "<navigator-password>";
                case FtpUserType.Unknown:
                default:
                    return null;
            }
        }
    }
}

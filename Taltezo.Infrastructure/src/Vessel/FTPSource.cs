using System.IO;
using EnterpriseDT.Net.Ftp;
using Taltezo.Infrastructure.FileTransfer;

namespace Taltezo.Infrastructure.Vessel
{
    /// <summary>
    /// IExternalSource whose buffer is the vessel illustration (vessel.svm) downloaded from an FTP server.
    /// </summary>
    public class FTPSource : IExternalSource
    {
        private readonly byte[] _byteBuffer;

        public FTPSource(string host, string user, string password, string folder, bool binary, bool passivMode)
        {
            var filePath = string.IsNullOrEmpty(folder) ? "vessel.svm" : folder.TrimEnd('/') + "/vessel.svm";
            var stream = new MemoryStream();
            FtpBackgroundWorkerResult result;
            using (var connection = new FtpConnection(host, user, password))
            {
                connection.ConnectMode = passivMode ? FTPConnectMode.PASV : FTPConnectMode.ACTIVE;
                try
                {
                    connection.Connect();
                    result = new FtpDownloadWorker(filePath, stream, connection, "Receiving vessel illustration", binary).Execute();
                }
                catch (FTPException e)
                {
                    throw new VesselSpecificationException(e.Message, e);
                }
                catch (IOException e)
                {
                    throw new VesselSpecificationException(e.Message, e);
                }
            }
            if (result != FtpBackgroundWorkerResult.Success)
                throw new VesselSpecificationException("Could not download " + filePath + " from " + host + " (" + result + ")");
            _byteBuffer = stream.ToArray();
        }

        public Stream Stream
        {
            get { return new MemoryStream(_byteBuffer); }
        }
    }
}

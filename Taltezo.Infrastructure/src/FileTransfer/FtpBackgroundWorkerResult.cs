/*
 * Outcome of Execute; FriendlyFtpResult turns each value into a message.
 */
namespace Taltezo.Infrastructure.FileTransfer
{
    public enum FtpBackgroundWorkerResult
    {
        Success,
        QueryResultNotFound,
        UnknownError,
        FileTransferFailed
    }
}

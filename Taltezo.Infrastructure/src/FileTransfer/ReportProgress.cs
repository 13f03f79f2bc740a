/*
 * Progress callback taking a text, a size and a percentage; FtpBackgroundWorker passes it to
 * derived jobs.
 */
namespace Taltezo.Infrastructure.FileTransfer
{
    public delegate void ReportProgress(string text, long size, int percent);
}

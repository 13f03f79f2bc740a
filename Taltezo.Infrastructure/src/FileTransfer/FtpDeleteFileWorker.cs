/*
 * Deletes one or more files in one remote directory over FTP, on a new connection or a supplied
 * one. Single-path constructors split the path into its directory and a one-item name list.
 * CommunicateWithFtpServer enters that directory through SetDirectory, then deletes each name in
 * turn while reporting progress from 20 upward.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EnterpriseDT.Net.Ftp;

namespace Taltezo.Infrastructure.FileTransfer
{
    public class FtpDeleteFileWorker : FtpBackgroundWorker
    {
        private readonly String _directory;
        private readonly ICollection<String> _fileNames; 

        #region Initialization

        /// <summary>
        /// Initializes an instance of the background FTP file deletion thread with the given parameters. For a
        /// description of the common parameters see the internal implementation.
        /// </summary>
        /// <param name="filePath">The path to the file to delete related to the FTP working directory.</param>
        public FtpDeleteFileWorker(String serverAddress, String filePath, String username, String password, String message, ReportProgress reporter = null)
            : base(serverAddress, username, password, message, reporter)
        {
            _directory = Path.GetDirectoryName(filePath);
            _fileNames = new List<string>(1) { Path.GetFileName(filePath) };
        }

        public FtpDeleteFileWorker(String serverAddress, String directory, ICollection<String> fileNames, String username, String password, String message, ReportProgress reporter = null)
            : base(serverAddress, username, password, message, reporter)
        {
            _directory = directory;
            _fileNames = fileNames;
        }

        public FtpDeleteFileWorker(String filePath, IFtpConnection ftpClient, String message, ReportProgress reporter = null)
            : base(ftpClient, message, reporter)
        {
            _directory = Path.GetDirectoryName(filePath);
            _fileNames = new List<string>(1) { Path.GetFileName(filePath) };
        }

        public FtpDeleteFileWorker(String directory, ICollection<String> fileNames, IFtpConnection ftpClient, String message, ReportProgress reporter = null)
            : base(ftpClient, message, reporter)
        {
            _directory = directory;
            _fileNames = fileNames;
        }

        #endregion Initialization

        #region Implementation

        protected override bool CommunicateWithFtpServer(IFtpConnection ftpClient, ReportProgress progressReporter)
        {
            // A failed directory change returns false before any progress is reported or any file
            // is touched.
            if (!SetDirectory(_directory)) return false;

            if (progressReporter != null)
            {
                // The first report is labelled with the directory and fixes progress at 20.
                progressReporter(_directory, 0, 20);
            }

            const int started = 20;
            var progress = started;

            // Splits the remaining 80 points evenly per file: 3 files give round(26.67) = 27 each,
            // ending at 101, while 200 files give 0.4, which rounds to 0 and is raised to 1,
            // ending at 220.
            var increment = Math.Max(1, (int)Math.Round((100 - started) / (double) _fileNames.Count));

            foreach (var file in _fileNames)
            {
                // In SimpleMode, FTPException from a delete is swallowed, so a missing file does
                // not stop the loop.
                if (SimpleMode)
                {
                    try
                    {
                        ftpClient.DeleteFile(file);
                    }
                    catch (FTPException)
                    {
                        // Ignore, hope it is not problematic.
                    }
                }
                else
                {
                    // Otherwise names the server does not report as existing are skipped, but an
                    // exception from Exists or DeleteFile leaves the method.
                    if (ftpClient.Exists(file))
                    {
                        ftpClient.DeleteFile(file);
                    }
                }
                // Progress advances for every name, whether or not it was deleted.
                progress += increment;
                if (progressReporter != null)
                {
                    progressReporter(file, 0, progress);
                }
            }
            
            // An empty name collection runs no loop and still returns true.
            return true;
        }

        #endregion Implementation
    }
}

/*
 * Exercises the serial job worker, the FTP download, upload and delete workers against the unit
 * whose address comes from the test assembly's config file, and hit testing of a 3D region. The
 * FTP tests check their results by transferring again: an upload is read back with a download, and
 * a delete is confirmed by a download that finds nothing. Progress is observed through callbacks
 * that collect the reported text, size and percent into lists.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using Taltezo.Infrastructure.Async;
using Taltezo.Infrastructure.FileTransfer;
using Taltezo.Infrastructure.Geometry;
using Xunit;

namespace Taltezo.Tests
{
    public class InfrastructureTests
    {
        /// <summary>
        /// unit.address is read from the appSettings of the test assembly's own .config file; if
        /// the key is absent, reading Value throws during class initialisation.
        /// </summary>
        private static readonly string Unit = ConfigurationManager.OpenExeConfiguration(typeof(InfrastructureTests).Assembly.Location)
            .AppSettings.Settings["unit.address"].Value;

        [Fact]
        public void AsyncWorkerRunsJobsOneAtATimeAndReportsErrors()
        {
            var order = new List<int>();
            // running counts jobs currently inside their body and maxRunning keeps the peak; both
            // are only changed under the order lock.
            int running = 0, maxRunning = 0;
            Exception reported = null;
            var done = new ManualResetEventSlim();
            using (var worker = new AsyncWorker())
            {
                // The first job sleeps and then throws; its exception goes to the last callback,
                // and the jobs queued after it must still run.
                worker.Run(_ => { Thread.Sleep(50); throw new InvalidOperationException("job 0"); }, null, null, e => reported = e);
                for (var i = 1; i <= 4; i++)
                {
                    var n = i;
                    worker.Run(_ =>
                    {
                        lock (order)
                        {
                            // If two jobs ever overlapped, running would reach 2 here and
                            // maxRunning would keep it.
                            maxRunning = Math.Max(maxRunning, ++running);
                            order.Add(n);
                        }
                        Thread.Sleep(30);
                        lock (order) running--;
                    }, null, n == 4 ? (WaitCallback)(_ => done.Set()) : null);
                }
                // Waits at most five seconds for the last job before the worker is disposed.
                Assert.True(done.Wait(5000));
            }
            // Seeing 1 to 4 in order with a peak of one shows the jobs ran one at a time in the
            // order they were queued.
            Assert.Equal(new[] { 1, 2, 3, 4 }, order);
            Assert.Equal(1, maxRunning);
            Assert.Equal("job 0", reported.Message);
        }

        [Fact]
        public void FtpDownloadWorkerDownloadsTheUnitsFile()
        {
            var expected = File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(typeof(InfrastructureTests).Assembly.Location), "../../../../stubs/unit/files/mru.cfg"));
            var stream = new MemoryStream();
            var percents = new List<int>();
            // The progress callback collects each reported percent, and the last one must be 100.
            var result = new FtpDownloadWorker(Unit, "mru.cfg", stream, "support", "baf", true, (text, size, percent) => percents.Add(percent)).Execute();
            Assert.Equal(FtpBackgroundWorkerResult.Success, result);
            Assert.Equal(expected, stream.ToArray());
            Assert.Equal(100, percents[percents.Count - 1]);
            // A MemoryStream built over a four-byte array cannot grow, so writing the file into it
            // fails and the worker reports UnknownError.
            Assert.Equal(FtpBackgroundWorkerResult.UnknownError, new FtpDownloadWorker(Unit, "mru.cfg", new MemoryStream(new byte[4]), "support", "baf", false).Execute());
        }

        [Fact]
        public void FtpUploadWorkerUploadsAndReportsProgress()
        {
            // The seeded Random gives the same 20000 bytes on every run.
            var data = new byte[20000];
            new Random(1).NextBytes(data);
            var reports = new List<Tuple<string, long, int>>();
            var result = new FtpUploadWorker(Unit, "upload/data.bin", new MemoryStream(data), "support", "baf", "Sending", true, true,
                (text, size, percent) => reports.Add(Tuple.Create(text, size, percent))).Execute();
            Assert.Equal(FtpBackgroundWorkerResult.Success, result);
            // One report must carry a null text, the full size of 20000 and 100 percent, and the
            // very last report an empty text with size zero.
            Assert.Contains(Tuple.Create((string)null, 20000L, 100), reports);
            Assert.Equal(Tuple.Create("", 0L, 100), reports[reports.Count - 1]);
            var back = new MemoryStream();
            new FtpDownloadWorker(Unit, "upload/data.bin", back, "support", "baf", true).Execute();
            // Downloading the uploaded path back and comparing bytes checks the upload end to end.
            Assert.Equal(data, back.ToArray());
        }

        [Fact]
        public void FtpDeleteFileWorkerDeletesTheFile()
        {
            new FtpUploadWorker(Unit, "old.txt", new MemoryStream(new byte[] { 1, 2, 3 }), "support", "baf", true).Execute();
            var percents = new List<int>();
            new FtpDeleteFileWorker(Unit, "old.txt", "support", "baf", "Deleting", (text, size, percent) => percents.Add(percent)).Execute();
            // Deleting reports exactly two progress steps, 20 then 100.
            Assert.Equal(new[] { 20, 100 }, percents);
            var result = new FtpDownloadWorker(Unit, "old.txt", new MemoryStream(), "support", "baf", true).Execute();
            // Downloading the deleted file gives QueryResultNotFound, which tells a missing file
            // apart from other failures.
            Assert.Equal(FtpBackgroundWorkerResult.QueryResultNotFound, result);
        }

        [Fact]
        public void Region3DHitTestFollowsTranslateAndRotate()
        {
            using (var region = new Region3D(new BoxF(0, 0, 0, 10, 2, 1)))
            {
                // After moving by (5, 0, 3) the box spans x 5 to 15, y 0 to 2 and z 3 to 4, so
                // (14, 1) lies in the XY projection, (2, 1) does not, and (6, 3.5) lies in the XZ
                // one.
                region.Translate(new PointF3D(5, 0, 3));
                Assert.True(region.XYPlane.IsVisible(14f, 1f));
                Assert.False(region.XYPlane.IsVisible(2f, 1f));
                Assert.True(region.XZPlane.IsVisible(6f, 3.5f));
                // A quarter turn through the second angle moves the box so that (-1, 10) falls
                // inside the XY projection and (14, 1) no longer does.
                region.Rotate(0f, (float)(Math.PI / 2));
                Assert.True(region.XYPlane.IsVisible(-1f, 10f));
                Assert.False(region.XYPlane.IsVisible(14f, 1f));
            }
        }
    }
}

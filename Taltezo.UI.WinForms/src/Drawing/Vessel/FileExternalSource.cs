/*
 * Reads the whole file into memory on construction, turning an IOException into a
 * VesselSpecificationException that names the path. Each read of Stream returns a new read-only
 * MemoryStream over those bytes, so disposing one leaves later reads unaffected.
 */
using System.IO;
using Taltezo.Infrastructure.Vessel;

namespace Taltezo.UI.WinForms.Drawing.Vessel
{
    /// <summary>
    /// The bytes of a vessel drawing file, read once.
    /// </summary>
    internal class FileExternalSource : IExternalSource
    {
        private readonly byte[] _content;

        public FileExternalSource(string filePath)
        {
            try
            {
                _content = File.ReadAllBytes(filePath);
            }
            catch (IOException ex)
            {
                throw new VesselSpecificationException("Cannot read the vessel drawing " + filePath + ": " + ex.Message, ex);
            }
        }

        public Stream Stream => new MemoryStream(_content, false);
    }
}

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

        public FileExternalSource(string filePath, bool binary)
        {
            try
            {
                _content = File.ReadAllBytes(filePath);
            }
            catch (IOException ex)
            {
                throw new VesselSpecificationException("Cannot read the vessel drawing " + filePath + ": " + ex.Message, ex);
            }
            Binary = binary;
        }

        public Stream Stream => new MemoryStream(_content, false);

        public bool Binary { get; }

        public bool Serialize(Stream stream)
        {
            if (stream == null || !stream.CanWrite)
            {
                return false;
            }
            stream.Write(_content, 0, _content.Length);
            return true;
        }
    }
}

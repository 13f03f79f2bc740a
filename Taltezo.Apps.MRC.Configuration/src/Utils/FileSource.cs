namespace Taltezo.Apps.MRC.Configuration.Utils
{
    using System;
    using System.Diagnostics;
    using System.IO;   
    
    using Taltezo.Infrastructure.Vessel;

    /// <summary>
    /// IExternalSource implementation that is build by reading a file.
    /// </summary>
    public class FileSource : IExternalSource
    {
        #region Fields

        /// <summary>
        /// Buffer containing the loaded contents of a file.
        /// </summary>
        private readonly byte[] _byteBuffer;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSource"/> class.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <param name="binary">
        /// True if binary format for file.
        /// </param>
        /// <exception cref="System.IO.IOException">
        /// I/O exception caught in FileSource constructor.
        /// </exception>
        public FileSource(string filePath, bool binary)
        {
            // A path without an extension is treated as a folder. The first try is
            // folder\vessel.svm, then folder\vessel.img. A path with an extension is tried as .svm
            // first, then as .img.
            filePath = RepairPath(filePath, true);
            if (!File.Exists(filePath))
            {
                filePath = RepairPath(filePath, false);
                if (!File.Exists(filePath))
                {
                    // The message names the last path tried, which is the .img one.
                    throw new FileNotFoundException("Please check spelling and path for " + filePath, filePath);
                }
            }

            this.Binary = binary;

            // I/O failures after the existence check are traced and rethrown. Other read failures
            // are only traced; the object can then exist with a null buffer, and Serialize returns
            // false for it.
            try
            {
                using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    this._byteBuffer = new byte[file.Length];

                    // ReSharper disable once MustUseReturnValue
                    file.Read(this._byteBuffer, 0, (int)file.Length);
                }
            }
            catch (IOException ioe)
            {
                Trace.WriteLine("I/O exception caught in FileSource constructor: " + ioe.Message);
                throw;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception caught in FileSource constructor: " + ex.Message);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a memory stream containing the buffer loaded in constructor.
        /// </summary>
        public Stream Stream
        {
            get
            {
                // Each call returns a new stream at position 0 over the same buffer. A
                // MemoryStream built over an array cannot grow.
                return new MemoryStream(this._byteBuffer);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Writes the provided stream to the buffer loaded in constructor.
        /// </summary>
        /// <param name="stream">
        /// Stream that the buffer is to be written to.
        /// </param>
        /// <returns>
        /// True if successful, false otherwise.
        /// </returns>
        public bool Serialize(Stream stream)
        {
            // Returns false for a null or non-writable stream, or when no buffer was loaded. Only
            // IOException is caught, so other write errors propagate.
            if (stream != null && stream.CanWrite && this._byteBuffer != null)
            {
                try
                {
                    stream.Write(this._byteBuffer, 0, this._byteBuffer.Length);
                    return true;
                }
                catch (IOException)
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the file is loaded in binary format.
        /// </summary>
        public bool Binary { get; }

        #endregion

        #region Methods

       /// <summary>
        /// Determines whether the filePath must have an extension, appending a generic one if necessary.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="useSvmExtension">if set to <c>true</c> [use SVM extension].</param>
        /// <returns>The corrected file path.</returns>
        private static string RepairPath(string filePath, bool useSvmExtension)
        {
            if (string.IsNullOrEmpty(Path.GetExtension(filePath)))
            {
                // Path.Combine inserts the separator, e.g. "C:\ships\A" becomes
                // "C:\ships\A\vessel.svm".
                filePath = Path.Combine(filePath, "vessel.svm");
            }
            else
            {
                filePath = ReplaceExtension(filePath, useSvmExtension ? ".svm" : ".img");
            }

            return filePath.Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Determines whether the filePath must have an extension, appending a generic one if necessary.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="newExtension">The new file extension.</param>
        /// <returns>The corrected file path.</returns>
        private static string ReplaceExtension(string filePath, string newExtension)
        {
            string extension = Path.GetExtension(filePath);
            if (!string.IsNullOrEmpty(extension))
            {
                // The comparison ignores case, so "A.SVM" is left unchanged when ".svm" is
                // requested.
                if (!string.Equals(extension, newExtension, StringComparison.OrdinalIgnoreCase))
                {
                    filePath = filePath.Replace(extension, newExtension);
                }
            }
            else
            {
                filePath += extension;
            }

            return filePath;
        }

        #endregion
    }
}

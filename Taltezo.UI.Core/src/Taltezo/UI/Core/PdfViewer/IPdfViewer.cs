using System.IO;
using Taltezo.Infrastructure;
using Taltezo.UI.Core.Interfaces;

namespace Taltezo.UI.Core.PdfViewer
{
    /// <summary>
    /// Shows a PDF document read from Stream.
    /// </summary>
    public interface IPdfViewer
    {

        /// <summary>
        /// Set/Get the Stream representing the PDF document.
        /// </summary>
        Stream Stream { get; set; }

        /// <summary>
        /// Opens the document from Stream, so set Stream first.
        /// </summary>
        void Open();

        /// <summary>
        /// Saves the current document.
        /// </summary>
        void Save();

        /// <summary>
        /// Closes the current document.
        /// </summary>
        void Close();
    }
}

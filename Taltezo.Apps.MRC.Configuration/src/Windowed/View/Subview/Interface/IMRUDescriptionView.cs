/*
 * View counterpart of IMRUDescriptionModel, exposing the annotation text for reading and editing.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface
{
    public interface IMRUDescriptionView : ISubView
    {
        string Annotation { get; set; }

    }
}

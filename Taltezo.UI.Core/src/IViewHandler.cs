/*
 * Tracks a set of views, including which ones fill the main, top-right and bottom-right slots, and
 * offers hide, unhide, validity and lookup queries over them.
 */
using System;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// IViewHandler
    /// </summary>
    public interface IViewHandler
    {
        /// <summary>
        /// Returns a bool, so callers learn whether the view was accepted.
        /// </summary>
        bool AddView(IComponentBase view);
        void HideView(IComponentBase view);
        void UnhideView(IComponentBase view);
        bool IsValidView(IComponentBase view);
        bool IsHiddenView(IComponentBase view);
        bool IsShowing(IComponentBase view);
        /// <summary>
        /// GetView
        /// </summary>

        IComponentBase GetView(Func<IComponentBase, bool> predicate);

        IComponentBase MainView { get; set; }

        IComponentBase TopRightView { get; set; }

        IComponentBase BottomRightView { get; set; }

        /// <summary>
        /// The Next* getters are read-only, unlike the settable current-slot properties.
        /// </summary>
        IComponentBase NextMainView { get; }

        IComponentBase NextTopRightView { get; }

        IComponentBase NextBottomRightView { get; }

        IComponentBase NullView { get; set; }

        int ViewCount { get; }

        IComponentBase[] Views { get; }
    }


}

/*
 * Carries one integer item id, fixed at construction.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    public class ItemIdEventArgs : EventArgs
    {
        public ItemIdEventArgs(int id)
        {
            Id = id;
        }

        public int Id { get; }
    }
}

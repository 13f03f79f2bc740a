using System;
using System.Collections.Generic;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls {
    /// <summary>
    /// The groups of a grouped grid; adding or removing one raises an event.
    /// </summary>
    public class GroupCollection : IDisposable {

        private readonly List<Group> _groups = new List<Group>();

        public event EventHandler<ObjectInstanceEventArgs<Group>> GroupAdded;
        public event EventHandler<ObjectInstanceEventArgs<Group>> GroupRemoved;

        public int Count {
            get { return _groups.Count; }
        }

        public Group this[int index] {
            get { return _groups[index]; }
        }

        public void Add(Group group) {
            _groups.Add(group);
            GroupAdded?.Invoke(this, new ObjectInstanceEventArgs<Group>(group));
        }

        public void Dispose() {
            // The loop runs over a copy because the list is changed inside it. GroupRemoved is
            // raised before Dispose, so handlers still receive a live control.
            foreach (var group in _groups.ToArray()) {
                _groups.Remove(group);
                GroupRemoved?.Invoke(this, new ObjectInstanceEventArgs<Group>(group));
                group.Dispose();
            }
        }
    }
}

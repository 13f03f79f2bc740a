/*
 * Models one entry of a WinForms menu: its text, separator flag, shortcut key, check state,
 * optional child menu and the handlers run when it is clicked. Every constructor goes through
 * SetProperties, which starts the item enabled and visible with no scroll style. Selected, Enabled
 * and Visible keep backing fields and raise their change events only when the stored value
 * actually changes, and Enabled also folds in visibility. Code in the same assembly fires clicks
 * through RaiseClickedEvent, which puts the owning menu into the event arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Taltezo.UI.Core.Events;
using Taltezo.UI.Core.Interfaces;

namespace Taltezo.UI.WinForms.Controls
{
    public class StxMenuItem : IDisposable, ICaldeviaMenuItem<Keys>
    {
        private bool _selected;
        /// <summary>
        /// Holds only the requested enabled state; the public Enabled getter also requires
        /// _visible.
        /// </summary>
        private bool _enabled;
        private bool _visible;

        public event CaldeviaMenuEventHandler<Keys> Clicked;

        public StxMenuItem(string text)
        {
            // An item built from text alone is marked as a separator and gets no click handler.
            SetProperties(text, true, null, Keys.None);
        }
        public StxMenuItem(string text, StxMenu childmenu)
        {
            // Items that open a child menu are not separators.
            SetProperties(text, false, null, Keys.None);
            ChildMenu = childmenu;
        }
        public StxMenuItem(string text, CaldeviaMenuEventHandler<Keys> eventhandler)
        {
            // Separator is read before SetProperties assigns it, so it still holds its default
            // false and these items are not separators.
            SetProperties(text, Separator, eventhandler, Keys.None);
        }
        public StxMenuItem(string text, CaldeviaMenuEventHandler<Keys> eventhandler, Keys shortcut)
        {
            SetProperties(text, Separator, eventhandler, shortcut);
        }
        ~StxMenuItem()
        {
            // Passing false means the finalizer only reaches the unmanaged part of clean-up.
            this.Dispose(false);
        }
        #region IStxMenuItem Members

        public bool Checked { get; set; }
        public object Tag { get; set; }

        private void SetProperties(string text, bool separator, CaldeviaMenuEventHandler<Keys> eventhandler, Keys shortcut)
        {
            this.Text = text;
            this.Separator = separator;
            if (eventhandler != null)
            {
                // A null handler is skipped, so the item simply has no Clicked subscriber.
                this.Clicked += eventhandler;
            }
            _enabled = true;
            _visible = true;
            Shortcut = shortcut;
            // Scroller can only be changed later by code inside this assembly.
            Scroller = ScrollStyle.None;
        }
        public string Text { get; set; }
        public bool Separator { get; set; }
        public ScrollStyle Scroller { get; internal set; }

        public Keys Shortcut { get; set; }

        public event EventHandler SelectedChanged;
        public event EventHandler EnabledChanged;
        public event EventHandler VisibleChanged;

        internal void RaiseClickedEvent(object sender, StxMenu menu)
        {
            // Enabled is also false for hidden items, so neither a disabled nor a hidden item
            // raises Clicked; with no subscribers nothing happens.
            if (this.Enabled && Clicked != null)
            {
                Clicked(sender, new CaldeviaMenuEventArgs<Keys>(this, menu));
            }
        }

        public Rectangle ClientRectangle { get; set; }
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                // Setting the same value returns early, so SelectedChanged fires only on a real
                // transition.
                if (_selected == value)
                {
                    return;
                }
                _selected = value;
                this.OnSelectedChanged(EventArgs.Empty);
            }
        }
        public ICaldeviaMenu<Keys> ChildMenu { get; set; }
        public bool Enabled
        {
            get
            {
                // A hidden item reports disabled even when _enabled is true: _enabled true and
                // _visible false gives false.
                return _enabled && _visible;
            }
            set
            {
                // Compares against the stored flag, not the getter, so hiding or showing an item
                // changes Enabled without raising EnabledChanged.
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                this.OnEnabledChanged(EventArgs.Empty);
            }
        }
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                if (_visible == value)
                {
                    return;
                }
                _visible = value;
                this.OnVisibleChanged(EventArgs.Empty);
            }
        }
        public bool HasChildItems
        {
            get
            {
                // False both when there is no child menu and when the child menu has zero items.
                return ChildMenu != null && ChildMenu.Items.Count > 0;
            }
        }
        public MenuItemCheckStyle CheckStyle { get; set; }
        /// <summary>
        /// Does nothing here; subclasses can override it to react to the pointer.
        /// </summary>
        public virtual void MouseMovedOver(Point pt)
        {
        }
        protected virtual void OnSelectedChanged(EventArgs e)
        {
            if (this.SelectedChanged != null)
            {
                this.SelectedChanged(this, EventArgs.Empty);
            }
        }
        protected virtual void OnEnabledChanged(EventArgs e)
        {
            if (this.EnabledChanged != null)
            {
                this.EnabledChanged(this, EventArgs.Empty);
            }
        }
        protected virtual void OnVisibleChanged( EventArgs e )
        {
            if( this.VisibleChanged != null )
            {
                this.VisibleChanged( this, EventArgs.Empty );
            }
        }
        #endregion

        private bool _disposed;

        /// <summary>
        /// Implements the IDisposable interface.
        /// </summary>
        /// <remarks>
        /// See http://msdn2.microsoft.com/en-gb/library/system.idisposable.aspx
        /// for more information.
        /// </remarks>
        public void Dispose()
        {
            this.Dispose( true );
            // Clean-up has already run, so the finalizer does not need to run it again.
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Takes care of clean-up. Can be called from the finalizer and the IDisposable.Dispose method.
        /// </summary>
        /// <remarks>
        /// See http://msdn2.microsoft.com/en-gb/library/system.idisposable.aspx
        /// for more information.
        /// </remarks>
        /// <param name="disposing"><c>true</c> if managed resources should be cleaned up; 
        /// otherwise <c>false</c> if called from the finalizer.</param>
        protected virtual void Dispose( bool disposing )
        {
            // Repeated calls, from Dispose or the finalizer, return without doing anything.
            if( _disposed )
                return;

            _disposed = true;
        }

    }
}

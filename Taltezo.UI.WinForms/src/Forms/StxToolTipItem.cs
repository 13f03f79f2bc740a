/*
 * Defines an abstract, disposable base for tooltip items that holds an identifier, font and colour
 * choices, a margin factor, a label ratio and a list of column widths. Subclasses must supply
 * ScaleItem and may override the empty hooks for resizing and for attaching to or detaching from a
 * parent control. The column count is read from the column-width list, which starts empty.
 */
namespace Taltezo.UI.WinForms.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using SolteTor.Ui.Drawing;

    public abstract class StxToolTipItem : IDisposable
    {
        #region "Private

        private bool _disposed;
        private StxFontTypes _fontType;
        private StxColourTypes _backColor;
        private StxColourTypes _foreColor;

        protected float Margin;
        private double _ratio;

        /// <summary>
        /// Each concrete item computes its own size for the given scale factor; the base class has
        /// no implementation.
        /// </summary>
        public abstract System.Drawing.SizeF ScaleItem(float itemScale);

        #endregion

        #region "Construction"

        /// <summary>
        /// Passes StxFontTypes.Normal to the two-argument constructor, so both constructors set the
        /// same defaults.
        /// </summary>
        protected StxToolTipItem(string identifier)
            : this(identifier, StxFontTypes.Normal)
        {
        }

        protected StxToolTipItem(string identifier, StxFontTypes font)
        {
            _fontType = font;
            Identifier = identifier;
            Margin = 1.05f;
            _ratio = 1.0;
            // The capacity of 1 only reserves space; the list starts empty, so Columns is 0 until
            // callers add widths through the ColumnWidth reference.
            ColumnWidth = new List<float>(1);
            _foreColor = StxColourTypes.WindowText;
            _backColor = StxColourTypes.Window;
        }

        #endregion

        #region "Properties"

        public string Identifier { get; private set; }

        public virtual StxFontTypes FontType
        {
            get
            {
                return _fontType;
            }

            set
            {
                _fontType = value;
            }
        }

        public virtual StxColourTypes ForeColor
        {
            get
            {
                return _foreColor;
            }

            set
            {
                _foreColor = value;
            }
        }

        public virtual StxColourTypes BackColor
        {
            get
            {
                return _backColor;
            }

            set
            {
                _backColor = value;
            }
        }

        public List<float> ColumnWidth { get; private set; }

        public virtual double LabelRatio
        {
            get
            {
                return _ratio;
            }

            set
            {
                _ratio = value;
            }
        }

        /// <summary>
        /// Counts the entries in ColumnWidth; for example, after adding the widths 40 and 60,
        /// Columns returns 2.
        /// </summary>
        public int Columns
        {
            get
            {
                return ColumnWidth.Count;
            }
        }

        #endregion 

        #region "Methods"

        public virtual void ResizeBounds(System.Drawing.Rectangle newBounds)
        {
        }

        public virtual void AttachToParent(Control parent)
        {
        }

        public virtual void RemoveFromParent(Control parent)
        {
        }

        #endregion

        #region "IDisposable"

        public void Dispose()
        { 
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the flag on the first call, and later calls do nothing. No resources are
        /// released here, so overrides must do any cleanup of their own.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed != true)
            {
                _disposed = true;
            }
        }
       
        #endregion
    }
}

/*
 * A user control that shows a source name in a left box and a date and time in a right box, each
 * outlined with a dark border. Both values are write-only and are passed straight to two child
 * labels. On each resize the control splits its client area 40/60, stores the two rectangles for
 * background painting, and fits each label inside its rectangle.
 */
namespace Taltezo.Apps.MRC.Configuration.View
{
    using System;
    using System.Windows.Forms;

    using Taltezo.Infrastructure.Conversion;
    using Taltezo.UI.WinForms.Controls;

    using SolteTor.Ui.Drawing;

    public class ConfigurationSource : StxUserControl
    {
        /// <summary>
        /// Border of the source area; stays empty until the first resize, and is redrawn from this
        /// stored value on each background paint.
        /// </summary>
        private System.Drawing.Rectangle _leftRectangle;

        private readonly StxLabel _sourceLabel;

        private readonly StxLabel _timeLabel;

        private System.Drawing.Rectangle _rightRectangle;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ConfigurationSource()
        {
            // ResizeRedraw repaints the whole control on resize, so the borders follow the new
            // rectangles; double buffering avoids flicker.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this._sourceLabel = new StxLabel();
            this.Controls.Add(this._sourceLabel);

            this._timeLabel = new StxLabel();
            this.Controls.Add(this._timeLabel);

            this._leftRectangle = System.Drawing.Rectangle.Empty;
            this._rightRectangle = System.Drawing.Rectangle.Empty;

            // Runs after both labels exist, so any resize raised by the size it sets can lay them
            // out.
            InitializeComponent();
        }

        [ System.ComponentModel.Browsable(false) ]
        public string Source
        {
            set
            {
                this._sourceLabel.Text = value;
            }
        }

        [ System.ComponentModel.Browsable(false) ]
        public DateTime Time
        {
            set
            {
                // DateTime.MinValue is treated as no time and clears the label; any other value
                // shows date and time joined by a space.
                this._timeLabel.Text = ((value == DateTime.MinValue)
                                            ? string.Empty
                                            : DateAndTime.CurrentDateFormat(value) + " " + DateAndTime.CurrentTimeFormat(value));
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            e.Graphics.DrawRectangle(StxPens.DarkBackground, this._leftRectangle);
            e.Graphics.DrawRectangle(StxPens.DarkBackground, this._rightRectangle);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            
            // DrawRectangle outlines one pixel beyond the width and height, so shrinking by one
            // keeps the right and bottom edges visible.
            var area = new System.Drawing.Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
            
            // For the designer size 207x28, area is 206x27, so the left box is round(82.4) = 82
            // wide and the right box starts at x 82 with width 124.
            this._leftRectangle = new System.Drawing.Rectangle(area.X, area.Y, (int)Math.Round(area.Width * 0.40), area.Height);
            this._rightRectangle = new System.Drawing.Rectangle(this._leftRectangle.Right, this._leftRectangle.Y, (area.Width - this._leftRectangle.Width), this._leftRectangle.Height);
            
            // labels
            var centerLeft = this._leftRectangle;
            // Shrinking by 2 on every side keeps each label inside its border: the left box
            // (0,0,82,27) becomes (2,2,78,23).
            centerLeft.Inflate(-2, -2);
            var centerRight = this._rightRectangle;
            centerRight.Inflate(-2, -2);

            this._sourceLabel.Location = centerLeft.Location;
            this._sourceLabel.Size = centerLeft.Size;
            this._timeLabel.Location = centerRight.Location;
            this._timeLabel.Size = centerRight.Size;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConfigurationSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConfigurationSource";
            this.Size = new System.Drawing.Size(207, 28);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

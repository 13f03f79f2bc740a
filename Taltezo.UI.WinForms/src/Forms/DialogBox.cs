using System;
using System.Drawing;
using System.Windows.Forms;

using SolteTor.Ui.Drawing;
using Taltezo.UI.Core;
using Taltezo.UI.WinForms.Controls;

namespace Taltezo.UI.WinForms.Forms
{
    /// <summary>
    /// A borderless dialog with a drawn title bar, a close button and an optional status bar.
    /// The title bar moves the dialog; a sizable dialog is resized from its lower right corner.
    /// </summary>
    public class DialogBox : Form, IComponentBase
    {
        private const int TitleHeight = 25;
        private const int StatusBarHeight = 18;
        private const int GripSize = 12;

        protected DialogCloseButton cbClose;

        private string _title = string.Empty;
        private bool _showStatusBar = true;
        private bool _showCloseButton = true;
        private Point _dragStart;
        private bool _moving;
        private bool _sizing;

        public DialogBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            BackColor = StxColours.WindowBackground;
            cbClose = new DialogCloseButton
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                BackColor = Color.Transparent,
                Cursor = Cursors.Hand,
                Name = "cbClose",
                Size = new Size(20, 20),
                Location = new Point(ClientSize.Width - 25, 2)
            };
            cbClose.Click += OnCloseClick;
            Controls.Add(cbClose);
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value ?? string.Empty;
                Text = _title;
                Invalidate();
            }
        }

        public bool ShowStatusBar
        {
            get { return _showStatusBar; }
            set
            {
                _showStatusBar = value;
                Invalidate();
            }
        }

        public bool ShowCloseButton
        {
            get { return _showCloseButton; }
            set
            {
                _showCloseButton = value;
                cbClose.Visible = value;
            }
        }

        public bool Sizable { get; set; } = true;

        /// <summary>
        /// The first client row below the title bar.
        /// </summary>
        public int ClientTop => TitleHeight;

        private void OnCloseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var titleBar = new Rectangle(0, 0, ClientSize.Width, TitleHeight);
            using (var brush = new SolidBrush(StxColours.DarkBackground))
            {
                e.Graphics.FillRectangle(brush, titleBar);
                if (_showStatusBar)
                {
                    e.Graphics.FillRectangle(brush, 0, ClientSize.Height - StatusBarHeight, ClientSize.Width, StatusBarHeight);
                }
            }
            using (var font = new Font(StxFonts.SmallFont, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, _title, font, new Rectangle(5, 0, ClientSize.Width - 35, TitleHeight),
                    StxColours.DarkDarkLine, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            using (var pen = new Pen(StxColours.DarkDarkLine))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _dragStart = e.Location;
            _sizing = Sizable && e.X >= ClientSize.Width - GripSize && e.Y >= ClientSize.Height - GripSize;
            _moving = !_sizing && e.Y < TitleHeight;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_moving)
            {
                Location = new Point(Left + e.X - _dragStart.X, Top + e.Y - _dragStart.Y);
            }
            else if (_sizing)
            {
                Size = new Size(Math.Max(MinimumSize.Width, e.X), Math.Max(MinimumSize.Height, e.Y));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _moving = false;
            _sizing = false;
        }
    }
}

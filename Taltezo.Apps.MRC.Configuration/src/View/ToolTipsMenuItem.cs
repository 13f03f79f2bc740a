/*
 * Provides a menu item that, when given non-empty tooltip text, builds a one-label tooltip sized
 * to the measured text and shows it manually at the mouse position while the item is selected. The
 * constructor only creates the tooltip for non-empty text, so every other member checks it for
 * null first. Moving the mouse shows it once per selection, losing the selection hides it, and
 * disposal releases it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Taltezo.UI.Core.Events;
using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Forms;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.View
{
    /// <summary>
    /// Provides a menu item with tooltip.
    /// </summary>
    public class ToolTipsMenuItem : StxMenuItem
    {
        private readonly StxToolTip _toolTip;

        public ToolTipsMenuItem(string text, string toolTipText, CaldeviaMenuEventHandler<Keys> eventhandler) : base(text, eventhandler)
        {
            // Null or empty text leaves _toolTip null, so the item behaves as a plain menu item.
            if (string.IsNullOrEmpty(toolTipText))
                return;
            _toolTip = new StxToolTip();
            var labelItem = new StxToolTipLabelItem("ToolTip", FormatLabel, string.Empty, string.Empty, 1d) { LabelText = toolTipText };
            _toolTip.AddToolTipItem(labelItem);
            // This must run after _toolTip is created, because EstimateSize measures through the
            // tooltip's window handle.
            _toolTip.Size = EstimateSize(labelItem, toolTipText);
            _toolTip.SetToolTip(0, 1000);
            _toolTip.UpdateScale();
        }

        public override void MouseMovedOver(Point pt)
        {
            base.MouseMovedOver(pt);
            if (_toolTip != null && Selected)
            {
                // Returning while the tooltip is visible keeps it where it first appeared instead
                // of following the cursor.
                if (_toolTip.Visible)
                    return;
                _toolTip.Location = pt;
                _toolTip.ManualShowToolTip();
            }
        }

        /// <summary>
        /// Handle change to Selected.
        /// </summary>
        protected override void OnSelectedChanged(EventArgs e)
        {
            base.OnSelectedChanged(e);
            if (_toolTip != null && !Selected)
                _toolTip.ManualHideToolTip();
        }

        /// <summary>
        /// Cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                _toolTip?.Dispose();
        }

        private Size EstimateSize(StxToolTipItem item, string toolTipText)
        {
            using (var graphics = Graphics.FromHwnd(_toolTip.Handle))
            {
                var font = StxFonts.GetFont(item.FontType);
                var measuredToolTipTextSize = Size.Round(graphics.MeasureString(toolTipText, font));

                // Adds padding to the measured text, so text measured at 100x14 gives a 102x19
                // tooltip.
                return new Size(measuredToolTipTextSize.Width + 2, measuredToolTipTextSize.Height + 5);
            }
        }

        private static string FormatLabel(object value)
        {
            if (value != null)
                return value.ToString();
            return string.Empty;
        }
    }
}

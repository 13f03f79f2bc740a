using System;
using System.Drawing;
using System.Windows.Forms;

using SolteTor.Ui.Drawing;
using Taltezo.UI.WinForms.Controls;

namespace Taltezo.UI.WinForms.Forms
{
    /// <summary>
    /// A modal message in a DialogBox. Show returns the button pressed, or Cancel when the dialog
    /// is closed with its close button.
    /// </summary>
    public class StxMessageBox : DialogBox
    {
        private const int ButtonWidth = 75;

        private StxMessageBox(string text, string caption, MessageButtons buttons, Icon icon)
        {
            Title = caption;
            ShowStatusBar = false;
            Sizable = false;
            int left = 12;
            if (icon != null)
            {
                Controls.Add(new PictureBox { Image = icon.ToBitmap(), Location = new Point(12, ClientTop + 12), Size = new Size(32, 32) });
                left = 56;
            }
            var label = new StxLabel
            {
                AutoSize = true,
                MaximumSize = new Size(360, 0),
                Location = new Point(left, ClientTop + 12),
                FontType = StxFontTypes.Normal,
                Text = text
            };
            Controls.Add(label);
            int textHeight = Math.Max(32, label.PreferredHeight);
            int width = Math.Max(left + label.PreferredWidth + 12, 2 * ButtonWidth + 40);
            ClientSize = new Size(width, ClientTop + textHeight + 64);

            if (buttons == MessageButtons.YesNo)
            {
                AddButton("No", DialogResult.No, 1);
                AddButton("Yes", DialogResult.Yes, 2);
            }
            else
            {
                AcceptButton = AddButton("OK", DialogResult.OK, 1);
            }
        }

        private StxButton AddButton(string text, DialogResult result, int fromRight)
        {
            var button = new StxButton
            {
                Text = text,
                DialogResult = result,
                Size = new Size(ButtonWidth, 23),
                Location = new Point(ClientSize.Width - fromRight * (ButtonWidth + 8), ClientSize.Height - 35)
            };
            Controls.Add(button);
            return button;
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageButtons.Ok, null);
        }

        public static DialogResult Show(string text, string caption, MessageButtons buttons, MessageIcons icon)
        {
            switch (icon)
            {
                case MessageIcons.Error:
                    return Show(text, caption, buttons, SystemIcons.Error);
                case MessageIcons.Question:
                    return Show(text, caption, buttons, SystemIcons.Question);
                default:
                    return Show(text, caption, buttons, SystemIcons.Warning);
            }
        }

        private static DialogResult Show(string text, string caption, MessageButtons buttons, Icon icon)
        {
            using (var box = new StxMessageBox(text, caption, buttons, icon))
            {
                Form owner = Form.ActiveForm;
                box.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                return box.ShowDialog(owner);
            }
        }
    }
}

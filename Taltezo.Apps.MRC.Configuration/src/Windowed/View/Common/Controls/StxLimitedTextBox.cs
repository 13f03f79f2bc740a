/*
 * Filters typed characters one at a time against a regular expression, optionally turning commas
 * into periods and Enter into a Tab keystroke. The pattern is tested against the single typed
 * character, never the whole text.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Taltezo.UI.WinForms.Controls;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Common.Controls {
    public class StxLimitedTextBox : StxTextBox {

        /// <summary>
        /// The default pattern matches exactly one period, so by default only '.' passes among
        /// filtered characters.
        /// </summary>
        private Regex _regex = new Regex(@"^[.]$");

        public StxLimitedTextBox() {
            ReplaceComma = true;
        }

        [Description("The Regex pattern to use when allowing input from user.")]
        [DefaultValue("^[.]$")]
        public string RegexPattern {
            get {
                if(_regex == null) {
                    return String.Empty;
                }
                return _regex.ToString();
            }
            set {
                // Null or empty turns filtering off, and the getter then returns an empty string.
                if(String.IsNullOrEmpty(value)) {
                    _regex = null;
                } else if(!String.Equals(RegexPattern, value)) {
                    _regex = new Regex(value);
                }
            }
        }

        [Description("Indicates if comma should be replaced by period.")]
        [DefaultValue(true)]
        public bool ReplaceComma { get; set; }

        [Description("Indicates if enter should work as tab.")]
        [DefaultValue(false)]
        public bool EnterAsTab { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e) {
            // Suppresses the carriage return and sends Tab, moving focus to the next control.
            if(EnterAsTab && e.KeyChar =='\r') {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            } else if(_regex != null && (e.KeyChar >= '!') && (e.KeyChar <= '\u00FF')) {
                if(ReplaceComma && e.KeyChar == ',') {
                    // Replaced before the test, so the pattern sees '.'.
                    e.KeyChar = '.';
                }
                // For example, "^[0-9.]$" accepts "5" and rejects "a".
                e.Handled = !_regex.IsMatch(new String(e.KeyChar, 1));
                return;
            }
            base.OnKeyPress(e);
        }

    }
}

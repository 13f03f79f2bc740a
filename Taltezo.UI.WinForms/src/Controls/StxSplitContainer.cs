/*
 * A SplitContainer subclass that adds no members or behaviour.
 */
using System.Windows.Forms;

namespace Taltezo.UI.WinForms.Controls
{
    public class StxSplitContainer : SplitContainer
    {
    }
}

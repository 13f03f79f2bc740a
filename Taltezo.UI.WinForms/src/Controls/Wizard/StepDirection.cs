/*
 * The two ways a wizard can move between its pages.
 */
namespace Taltezo.UI.WinForms.Controls.Wizard
{
    public enum StepDirection
    {
        Next,
        Previous
    }
}

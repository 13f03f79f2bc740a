/*
 * Callback type behind ITimeGraph.LabelFormatter, given the axis and the value to label.
 */
namespace Taltezo.UI.Core.Interfaces
{
    public enum LabelTypes
    {
        XLabel,

        YLabel
    };

    public delegate string LabelFormatterDelegate(LabelTypes labelType, double value);
}

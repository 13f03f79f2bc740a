/*
 * Callback signature taking the TopBarAnimationState reached and an untyped extra argument.
 */
namespace Taltezo.UI.Core.Interfaces
{
    public delegate void OnAnimationComplete(TopBarAnimationState state, object param);
}

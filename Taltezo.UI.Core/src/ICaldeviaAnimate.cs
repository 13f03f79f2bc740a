/*
 * Contract for the controls an ICaldeviaAnimator collects through AddAnimation and
 * RemoveAnimation.
 */
namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Interface
    /// </summary>
    public interface ICaldeviaAnimate
    {
        void Animate();

        void ForceDisplay();
    }
}

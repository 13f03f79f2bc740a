namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Drives a set of ICaldeviaAnimate controls together.
    /// </summary>
    public interface ICaldeviaAnimator
    {
        /// <summary>
        /// Calls one animation step on every registered control.
        /// </summary>
        void Animate();

        /// <summary>
        /// Registers a control so that later Animate calls include it.
        /// </summary>
        void AddAnimation(ICaldeviaAnimate control);

        /// <summary>
        /// Unregisters a control so that later Animate calls skip it.
        /// </summary>
        void RemoveAnimation(ICaldeviaAnimate control);
    }
}

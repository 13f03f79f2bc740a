/*
 * Lists value constraints; None is zero, and RollPitch, Yaw and Heading are explicitly 1 to 3.
 */
namespace Taltezo.Sensors.MRUV
{
    public enum ValueConstraint
    {
        None,
        RollPitch = 1,
        Yaw = 2,
        Heading = 3
    }
}

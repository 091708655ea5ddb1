/*
 * Five camera motion channels with implicit values 0 to 4.
 */
namespace com.bribevex.SDK.Cameras
{
    public enum MotionId
    {
        PositionY,
        EulerAngleY,
        Radius,
        LookAtPoint,
        FieldOfView,
    }
}

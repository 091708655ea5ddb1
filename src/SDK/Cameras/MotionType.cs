/*
 * Three motion profiles with implicit values 0 to 2; Uniform is the default.
 */
namespace com.bribevex.SDK.Cameras
{
    public enum MotionType
    {
        Uniform,
        UniformRetarded,
        UniformAcceleration,
    }
}

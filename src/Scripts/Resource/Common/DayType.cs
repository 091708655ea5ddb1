/*
 * Lists four times of day, numbered implicitly zero through three.
 */
namespace com.bribevex.Common
{
    public enum DayType
    {
        Morning,
        Noon,
        Dusk,
        Night,
    }
}

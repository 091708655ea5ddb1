/*
 * One bitmap font kind, TimeNumber, set to 0.
 */
namespace com.bribevex.SDK.UI
{
    public enum BmpFontType
    {
        TimeNumber = 0,
    }
}

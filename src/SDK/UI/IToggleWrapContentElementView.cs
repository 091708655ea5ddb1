/*
 * A write-only toggle flag: IsToggle has a setter but no getter.
 */
namespace com.bribevex.SDK.UI
{
    public interface IToggleWrapContentElementView
    {
        bool IsToggle { set; }
    }
}

/*
 * Lists four tags, implicitly numbered zero through three.
 */
namespace com.bribevex.Common
{
    public enum Tag
    {
        Untagged,
        MainCamera,
        UIRoot,
        ColliderTrigger
    }
}

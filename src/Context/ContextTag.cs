/*
 * A single context tag, SceneMask, which takes the default value 0.
 */
namespace com.bribevex.Context
{
    public enum ContextTag
    {
        SceneMask,      // Context 层级
    }
}

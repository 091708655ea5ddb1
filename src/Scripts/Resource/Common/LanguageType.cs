/*
 * Lists three languages, implicitly numbered zero through two.
 */
namespace com.bribevex.Common
{
    public enum LanguageType
    {
        SimplifiedChinese,
        TraditionalChinese,
        English
    }
}

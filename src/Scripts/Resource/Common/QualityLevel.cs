/*
 * Lists two quality levels, Low as zero and High as one.
 */
namespace com.bribevex.Common
{
    public enum QualityLevel
    {
        Low,
        High,
    }
}

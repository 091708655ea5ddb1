/*
 * Reports progress as processed size against total file size, both as long.
 */
namespace com.bribevex.Common
{
    public delegate void ProgressDelegate(long processSize,long fileSize);
}

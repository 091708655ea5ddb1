/*
 * Enumerates two entry modes, Game as zero and EditorBuilder as one.
 */
namespace com.bribevex.Common
{
    public enum Entrance
    {
        Game,
        EditorBuilder
    }
}

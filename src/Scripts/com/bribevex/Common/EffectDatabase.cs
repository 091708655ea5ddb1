/*
 * Fills the resource path and then the lifetime from the given row through ITableSerializer.Parse,
 * one call per field.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// effect表中特效的数据列：特效资源路径和生命周期
    /// </summary>
    public class EffectDatabase
    {
        public string ResourcePath;
        public float LifeTime;

        public void MapData(ITableSerializer s, int lineIndex)
        {
            s.Parse(lineIndex, ref ResourcePath);
            s.Parse(lineIndex, ref LifeTime);
        }
    }
}

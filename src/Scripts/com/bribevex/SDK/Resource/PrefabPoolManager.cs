/*
 * Holds only the PrefabPriority enum, ordered Low 0, Medium 1, High 2.
 */
namespace com.bribevex.SDK
{
    /// <summary>
    /// 预设池（3D角色的实例化接口中使用），加载优先级
    /// </summary>
    public class PrefabPoolManager
    {
        public enum PrefabPriority
        {
            Low,
            Medium,
            High,
        }
    }
}

/*
 * Field attribute telling AutoUIInjectFactory where to find a field's node: by field name, by one
 * or several relative paths, the owner's own node, or a numbered sequence for arrays.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 自动注入界面节点：
    /// () 以字段名为子节点名查找，没有时为自身；(path) 相对路径；(true) 自身；
    /// (path, start, count) 数组，path中的?依次替换为start..start+count-1；(paths) 取第一个存在的路径
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AutoUIInject : Attribute
    {
        public readonly string[] Paths;
        public readonly bool IsSelf;
        public readonly int Start;
        /// <summary>
        /// Defaults to -1; the factory clamps it to 0, so an array field declared without the
        /// counted constructor receives an empty array.
        /// </summary>
        public readonly int Count = -1;

        public AutoUIInject()
        {
        }

        public AutoUIInject(string path)
        {
            Paths = new[] { path };
        }

        public AutoUIInject(bool isSelf)
        {
            IsSelf = isSelf;
        }

        public AutoUIInject(string path, int start, int count)
        {
            Paths = new[] { path };
            Start = start;
            Count = count;
        }

        public AutoUIInject(string[] paths)
        {
            Paths = paths;
        }
    }
}

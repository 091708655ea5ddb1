/*
 * Two reflection helpers: creating an instance through a constructor matching the arguments, and
 * calling a callback for each instance field that carries a given attribute.
 */
using System;
using System.Reflection;

namespace com.bribevex.Common
{
    public static class ReflectionUtils
    {
        public static object New(Type type, params object[] args)
        {
            return Activator.CreateInstance(type, args);
        }

        /// <summary>
        /// 对带有TAttribute的每个字段执行process(对象, 字段, 特性)
        /// </summary>
        public static void ProcessMemberWithCustomAttribute<TAttribute>(object obj, Action<object, FieldInfo, TAttribute> process) where TAttribute : Attribute
        {
            // Without DeclaredOnly, this returns the runtime type's own fields and inherited
            // public, protected and internal ones, but not private fields of base classes.
            foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                TAttribute attribute = field.GetCustomAttribute<TAttribute>(true);
                if (null != attribute)
                {
                    process(obj, field, attribute);
                }
            }
        }
    }
}

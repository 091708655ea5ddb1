/*
 * Class attribute that holds the view Type served by the mediator it marks.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 标明中介所服务的界面类型
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MediatorAttribute : Attribute
    {
        public readonly Type ViewType;

        public MediatorAttribute(Type viewType)
        {
            ViewType = viewType;
        }
    }
}

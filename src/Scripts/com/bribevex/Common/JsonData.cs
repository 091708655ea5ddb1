/*
 * Empty IData base whose PostImportData hook subclasses may override; the default does nothing.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 由json导入的配置和存档的基类
    /// </summary>
    [Serializable]
    public class JsonData : IData
    {
        public virtual void PostImportData()
        {
        }
    }
}

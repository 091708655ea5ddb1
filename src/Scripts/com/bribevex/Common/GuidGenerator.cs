namespace com.bribevex.Common
{
    /// <summary>
    /// 生成运行期唯一id：高位为对象类型，低位为递增序号
    /// </summary>
    public class GuidGenerator
    {
        private long _lastIndex;

        public long GenerateGUID(ObjectType objectType)
        {
            return ((long)objectType << 40) | ++_lastIndex;
        }
    }
}

namespace com.bribevex.Common
{
    /// <summary>
    /// All is 0, so default(PatchType) means a full patch.
    /// </summary>
    public enum PatchType
    {
        All,            //全部
        OnlyResource,   //仅限资源
        OnlyCode,       //仅限代码
        OnlyData        //仅限数据
    }
}

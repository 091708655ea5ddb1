namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     Rpc服务
    /// </summary>
    public class GSService : IGSService
    {
    }
}

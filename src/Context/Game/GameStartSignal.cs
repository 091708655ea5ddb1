using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     Game启动信号
    /// </summary>
    public class GameStartSignal : Signal
    {
    }
}

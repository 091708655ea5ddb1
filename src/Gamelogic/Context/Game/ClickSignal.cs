using com.bribevex.SDK.UI;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     点击信号
    /// </summary>
    public class ClickSignal : Signal<EventTriggerListener>
    {
    }
}

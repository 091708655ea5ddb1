/*
 * Declares a parameterless StrangeIoC signal for the broadcast feature; it carries no data.
 */
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoStartSignal : Signal
    {
        public GuangBoStartSignal()
        {
        }
    }
}

/*
 * Signal that carries one float argument to its listeners.
 */
using strange.extensions.signal.impl;

namespace com.bribevex.Context.UI
{
    public class TickSignal : Signal<float>
    {
    }
}

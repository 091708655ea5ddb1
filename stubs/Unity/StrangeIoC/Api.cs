// Stand-in for StrangeIoC's pool and event dispatcher types (the library is not available here): named by its api files only, the game calls nothing on them.
using strange.extensions.dispatcher.api;

namespace strange.extensions.pool.impl
{
    public class Pool<T>
    {
    }
}

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEventDispatcher : IDispatcher
    {
    }
}

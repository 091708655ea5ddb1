/*
 * Defines the context's start command, which does nothing, and the shared bases for activity
 * commands. ActivityBaseCommand injects the model, the signal manager and IGSService, and the
 * message variant also injects the message content as an object. ActivityStartSignal is the
 * parameterless signal type that starts the context.
 */
using com.bribevex.Activity;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Activity
{
    public class ActivityStartCommand : CommandBase
    {
        public override void Execute()
        {
            //空内容
        }
    }
    
    public abstract class ActivityBaseCommand : CommandBase
    {
        [Inject]
        public ActivityModel Model { get; set; }
        [Inject]
        public ActivitySignalManager SignalManager { get; set; }
        [Inject]
        public IGSService Service { get; set; }
    }
    
    public abstract class ActivityBaseMessageHandleCommand : ActivityBaseCommand,IMessageHandleCommand
    {
        [Inject]
        public object MessageContent { get; set; }
    }
    
    public class ActivityStartSignal : strange.extensions.signal.impl.Signal
    {
    }
}

/*
 * Carries one message payload as an untyped object that can be both read and set.
 */
namespace com.bribevex.Context
{
    public interface IMessageHandleCommand
    {
        object MessageContent { get; set; }
    }
}

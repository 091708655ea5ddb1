/*
 * A manager contract made of one parameterless Init method that returns nothing.
 */
namespace com.bribevex.SDK.Http
{
    public interface IManager
    {
        void Init();
    }
}

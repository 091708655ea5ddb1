/*
 * Defines a ticked object with a ulong Guid, a destroy flag, per-frame and fixed-step updates.
 */
namespace com.bribevex.Common
{
    public interface IObject
    {
        ulong Guid { get; }
        bool IsNeedDestroy { get; set; }

        void Tick(float deltaTimeInSecond);
        void FixedTick(float deltaTimeInSecond);
        void Destroy();

        string ToString();
    }
}

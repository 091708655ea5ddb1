/*
 * Model lifecycle hooks: init and clear, data load, three login phases, hall-scene entry, and a
 * per-frame Tick given elapsed seconds.
 */
namespace com.bribevex.Context
{
    public interface IModelSingleton
    {
        void Init();

        void Clear();

        void OnLoadData();

        void OnHumanLoginBefore();

        void OnHumanLogin();

        void OnHumanLoginAfter();

        void AfterEnterHallScene();

        void Tick(float deltaTimeInSecond);
    }
}

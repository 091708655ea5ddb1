/*
 * Model singleton for the player context whose IModelSingleton hooks all do nothing. Loops over
 * model singletons, such as the login passes and the relogin clear, therefore leave it unchanged
 * when it is among them.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// 玩家上下文的数据模型（本游戏的玩家数据在各功能模型中）
    /// </summary>
    public class PlayerModel : Singleton<PlayerModel>, IModelSingleton
    {
        public void Init()
        {
        }

        public void Clear()
        {
        }

        public void OnLoadData()
        {
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }
    }
}

using com.bribevex.Common;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// 玩家数据中心（玩家上下文的模型，暂无数据：塔防数据在TowerModel）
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

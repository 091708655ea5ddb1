namespace com.bribevex.Context.Game.Tower
{
    /// <summary>
    /// 塔防上下文启动：清理本局战斗状态。存档由TowerModel.Init加载，主界面TowerMain由登录流程打开
    /// </summary>
    public class TowerStartCommand : CommandBase
    {
        [Inject]
        public TowerModel Model { get; set; }

        public override void Execute()
        {
            Model.Clear();
        }
    }
}

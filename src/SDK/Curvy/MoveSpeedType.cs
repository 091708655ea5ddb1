/*
 * Passed along with moveSpeedParam to the IActorController.Move and StartMove overloads.
 */
namespace com.bribevex.SDK.Curvy
{
    public enum MoveSpeedType
    {
        Speed,          // 根据速度移动
        FixedTime,      // 根据固定时间移动
    }
}

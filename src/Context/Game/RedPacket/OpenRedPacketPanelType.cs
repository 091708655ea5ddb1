/*
 * Which red-packet panel to open, with explicit values 0 to 7: waiting, dropped and waiting,
 * opened, tip, fill-in info, submitted, record and cash-claim panels.
 */
namespace com.bribevex.Context.Game.RedPacket
{
    public enum OpenRedPacketPanelType
    {
         WaitOpenPanel = 0, // 等待开启(无红包or红包钱数未达到条件/能领取未领取>=1),
         DropWaitOpenPanel = 1, // 红包掉落等待开启界面(自动掉落,没有其他方式掉落),
         HaveOpenPanel = 2, // 已拆开界面(红包领取完毕后设置),
         TipPanel = 3, // 提示界面
         FillInfoPanel = 4, // 填写信息界面(红包钱数达到条件且没有填写现金信息),
         SubInfoPanel = 5, // 提交完成界面(红包钱数达到条件且填写现金信息),
         RecordInfoPanel = 6, // 我的记录界面(只有填写完个人资料才可进入),
         HaveOpenGetCashPanel = 7, // 领取红包界面
    }
}

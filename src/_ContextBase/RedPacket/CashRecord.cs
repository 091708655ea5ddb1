/*
 * Plain data for one cash-out record: id, date text, amount and review flag.
 */
namespace com.bribevex.Context.Game.RedPacket
{
    public class CashRecord
    {

        public string cashID;
        public string cashDate;
        public int cashNum;
        /// <summary>
        /// 是否经过审核
        /// </summary>
        public bool isShenHe;
    }
}

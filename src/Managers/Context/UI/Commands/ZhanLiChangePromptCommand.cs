/*
 * Shows the change from the old to the new ZhanLi as a prompt, with a plus sign for zero or a
 * gain; 100 to 80 shows -20, and 80 to 80 shows +0.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 战力变化提示
    /// </summary>
    public class ZhanLiChangePromptCommand : UIBaseCommand
    {
        public class CommandParam
        {
            public long OldZhanLi;
            public long NewZhanLi;
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            long change = Param.NewZhanLi - Param.OldZhanLi;
            SignalManager.ShowPromptSignal.Dispatch((change >= 0 ? "+" : string.Empty) + change);
        }
    }
}

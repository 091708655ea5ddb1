/*
 * Shows the gained experience as a floating prompt with a plus sign through ShowPromptSignal; an
 * AddExp of 50 shows +50.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 经验增加提示
    /// </summary>
    public class AddExpPromptCommand : UIBaseCommand
    {
        public class CommandParam
        {
            public long AddExp;
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            SignalManager.ShowPromptSignal.Dispatch("+" + Param.AddExp);
        }
    }
}

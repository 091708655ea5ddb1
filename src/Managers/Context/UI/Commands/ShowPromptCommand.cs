/*
 * Logs the prompt text, then plays the Prompt dynamic effect and writes the text into the first
 * Text found under the effect's object.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 飘字提示
    /// </summary>
    public class ShowPromptCommand : UIBaseCommand
    {
        [Inject]
        public string Content { get; set; }

        public override void Execute()
        {
            LogManager.Log("Prompt: ", Content);
            // Copied to a local so the callback captures the string, not this command's property.
            string content = Content;
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.Prompt).Play(go =>
            {
                Text text = go.GetComponentInChildren<Text>();
                // An effect object without a Text is played without text.
                if (null != text)
                {
                    text.text = content;
                }
            });
        }
    }
}

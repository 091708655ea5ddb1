/*
 * Real-name form and its mediator. Confirm calls Save, which checks the two fields, writes them to
 * the system record and persists it. On success the mediator closes the form; otherwise it shows
 * the anti-addiction tip as a prompt and leaves the form open.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// 实名认证：姓名和18位身份证号保存到系统设置
    /// </summary>
    public class RealNameAuthenticationUIView : UIView
    {
        [AutoUIInject("Panel/Name")] public InputField Name;
        [AutoUIInject("Panel/IdCard")] public InputField IdCard;
        [AutoUIInject("Panel/Confirm")] public EventTriggerListener Confirm;

        public bool Save()
        {
            // Needs a non-empty name and an id of exactly 18 characters: 17 digits, then a digit,
            // X or x. "12345678901234567X" passes, while "1234567890123456" and an empty id both
            // fail.
            if (string.IsNullOrEmpty(Name.text) || !Regex.IsMatch(IdCard.text, @"^\d{17}[\dXx]$"))
            {
                return false;
            }
            // Nothing is written unless both checks passed.
            ManagerMediator.GameRecord.System.Name = Name.text;
            ManagerMediator.GameRecord.System.IdCard = IdCard.text;
            ManagerMediator.GameRecord.SaveSystem();
            return true;
        }
    }

    public class RealNameAuthenticationUIMediator : UIMediator
    {
        [Inject]
        public RealNameAuthenticationUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                {
                    View.Confirm, () =>
                    {
                        if (View.Save())
                        {
                            UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        }
                        else
                        {
                            // The error prompt reuses the tip text that the anti-addiction notice
                            // shows.
                            UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.AntiAddictionTip));
                        }
                    }
                },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}

/*
 * Settings panel with music and sound-effect toggles. Each toggle flips its persisted flag in
 * GameRecord.System, saves it, and redraws the switch from the flag. Because the switch is always
 * redrawn from the saved flag, the panel shows the stored state when opened and after each click.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class SettingUIView : TowerBaseUIView
    {
        [AutoUIInject("Bg/CloseBtn")]
        public EventTriggerListener CloseBtn;

        [AutoUIInject("Bg/Content/Music/Icon")]
        public Image MusicIcon;
        [AutoUIInject("Bg/Content/MusicEffect/Icon")]
        public Image EffectIcon;
        [AutoUIInject("Bg/Content/Music/Btn/Right")]
        public GameObject MusicRight;
        [AutoUIInject("Bg/Content/Music/Btn/Left")]
        public GameObject MusicLeft;
        [AutoUIInject("Bg/Content/MusicEffect/Btn/Right")]
        public GameObject EffectRight;
        [AutoUIInject("Bg/Content/MusicEffect/Btn/Left")]
        public GameObject EffectLeft;
        
        /// <summary>
        /// This path is also used for MusicBtn: the same object holds the background image and the
        /// click listener. The effect button is set up the same way.
        /// </summary>
        [AutoUIInject("Bg/Content/Music/Btn")]
        public Image MusicBg;
        [AutoUIInject("Bg/Content/MusicEffect/Btn")]
        public Image EffectBg;
        
        [AutoUIInject("Bg/Content/Music/Btn")]
        public EventTriggerListener MusicBtn;
        [AutoUIInject("Bg/Content/MusicEffect/Btn")]
        public EventTriggerListener EffectBtn;


        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Init();
            Model.ShowNative(200);
        }

        private void Init()
        {

            SetMusicState();
            SetEffectState();
        }

        /// <summary>
        /// Derives all four visuals from IsMusicOn: when on, it shows the on icon, a green
        /// background and the right knob; when off, the off icon, a yellow background and the left
        /// knob.
        /// </summary>
        public void SetMusicState()
        {
            RSpriteLoader.SetSprite(MusicIcon, ManagerMediator.GameRecord.System.IsMusicOn ? SpriteId.Common_Native_SettingOn_IconMusicOn : SpriteId.Common_Native_SettingOn_IconMusicOff);
            RSpriteLoader.SetSprite(MusicBg,  ManagerMediator.GameRecord.System.IsMusicOn ? SpriteId.Common_Native_SettingOn_ButtonGreen :SpriteId.Common_Native_SettingOn_ButtonYellow);
            GameObjectHelper.SetActiveSilent(MusicRight,ManagerMediator.GameRecord.System.IsMusicOn);
            GameObjectHelper.SetActiveSilent(MusicLeft,!ManagerMediator.GameRecord.System.IsMusicOn);
        }

        /// <summary>
        /// Same mapping as SetMusicState, driven by IsSoundEffectOn.
        /// </summary>
        public void SetEffectState()
        {
            RSpriteLoader.SetSprite(EffectIcon, ManagerMediator.GameRecord.System.IsSoundEffectOn ? SpriteId.Common_Native_SettingOn_IconSoundEffectOn : SpriteId.Common_Native_SettingOn_IconSoundEffectOff);
            RSpriteLoader.SetSprite(EffectBg,  ManagerMediator.GameRecord.System.IsSoundEffectOn ? SpriteId.Common_Native_SettingOn_ButtonGreen :SpriteId.Common_Native_SettingOn_ButtonYellow);
            GameObjectHelper.SetActiveSilent(EffectRight,ManagerMediator.GameRecord.System.IsSoundEffectOn);
            GameObjectHelper.SetActiveSilent(EffectLeft,!ManagerMediator.GameRecord.System.IsSoundEffectOn);
        }

        public void MusicEvent()
        {
            // The click sound plays before the flag changes.
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            ManagerMediator.GameRecord.System.IsMusicOn = !ManagerMediator.GameRecord.System.IsMusicOn;
            // The new value is saved before the audio reacts, so it is stored even if playback
            // fails.
            ManagerMediator.GameRecord.SaveSystem();
            // Only music starts or stops a track here. The effect toggle changes the flag alone.
            if (ManagerMediator.GameRecord.System.IsMusicOn)
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Bgm);
            }
            else
            {
                ManagerMediator.AudioManager.StopAudio(AudioId.Bgm);
            }
            SetMusicState();
        }
        
        public void EffectEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            ManagerMediator.GameRecord.System.IsSoundEffectOn = !ManagerMediator.GameRecord.System.IsSoundEffectOn;
            ManagerMediator.GameRecord.SaveSystem();
            SetEffectState();
        }

        public void CloseEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            
        }

        /// <summary>
        /// Clears the native ad started by ShowNative(200) whenever the panel hides, however it was
        /// closed.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            Model.CleanNative();
        }
    }
}

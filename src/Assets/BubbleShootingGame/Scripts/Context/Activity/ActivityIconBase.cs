/*
 * Base behaviour for an activity icon. The icon stays hidden until InitActivityIconSignal fires;
 * it then wires its button, builds an idle wobble tween, refreshes and shows itself. Red-dot
 * refreshes arrive as a Type on RefreshRedDotSignal, and only the icon whose runtime class matches
 * that Type exactly redraws. Subclasses fill in RefreshUI, extend OpenViewClick and turn the
 * wobble on or off with SetRotate.
 */
using System;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    public class ActivityIconBase : MonoBehaviour
    {
        [SerializeField]
        protected Button openBtn;
        [SerializeField]
        protected Transform icon;

        [NonSerialized]
        public bool isRedDotShow;
        protected bool isInitFinish = false;
        
        protected Sequence rotateSequence;
        
        protected virtual void Awake()
        {
            GameObjectHelper.SetActiveSilent(gameObject, false);
            // These listeners are removed in OnDestroy, so a destroyed icon stops receiving
            // signals; the two places must stay paired.
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.InitActivityIconSignal.AddListener(Initialize); 
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.AddListener(CheckRedDot); 
        }
        
        protected virtual void OnDestroy()
        {
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.InitActivityIconSignal.RemoveListener(Initialize);
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.RemoveListener(CheckRedDot);
        }
        
        protected virtual void Initialize()
        {
            openBtn.onClick.AddListener(OpenViewClick);
            // isInitFinish is set before SetRotateSequence and RefreshUI run, so overrides called
            // from here already see it as true.
            isInitFinish = true;
            SetRotateSequence();
            RefreshUI();
            // The icon is shown only after RefreshUI has run once.
            GameObjectHelper.SetActiveSilent(gameObject, true);
        }

        protected virtual void RefreshUI()
        {
            
        }

        public virtual void OpenViewClick()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        }
        
        private void CheckRedDot(Type type)
        {
            // GetType is compared exactly, so a signal carrying a base class does not refresh
            // icons of derived classes.
            if (type == this.GetType())
            {
                RefreshUI();
            }
        }

        /// <summary>
        /// One cycle tilts to 9 degrees in 0.2 s, swings to -9 in 0.3 s, returns to 9 in 0.2 s,
        /// levels out in 0.2 s and then rests for 2 s, 2.9 s in all. It loops forever and starts
        /// paused until SetRotate(true). No sequence is built when no icon is assigned.
        /// </summary>
        private void SetRotateSequence()
        {
            if(icon == null)return;
            //创建动画
            rotateSequence = DOTween.Sequence();
            rotateSequence.Append(icon.DORotate(new Vector3(0, 0, 9), 0.2f));
            rotateSequence.Append(icon.DORotate(new Vector3(0, 0, -9), 0.3f));
            rotateSequence.Append(icon.DORotate(new Vector3(0, 0, 9), 0.2f));
            rotateSequence.Append(icon.DORotate(new Vector3(0, 0, 0), 0.2f));
            rotateSequence.AppendInterval(2f);
            rotateSequence.SetLoops(-1);
            rotateSequence.Pause();
        }
        
        /// <summary>
        /// Needs the sequence built by SetRotateSequence, which requires an assigned icon and a
        /// completed Initialize. Restart plays from the first tilt; stopping also zeroes the angle
        /// so the icon is not left tilted mid-swing.
        /// </summary>
        protected void SetRotate(bool shouldRotate)
        {
            if (shouldRotate)
            {
                rotateSequence.Restart();
                return;
            }
            rotateSequence.Pause();
            icon.localEulerAngles = Vector3.zero;
        }
    }
}

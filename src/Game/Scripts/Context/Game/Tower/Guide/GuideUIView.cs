/*
 * Shows one tutorial step over a paused game and advances the step when the highlighted spot is
 * clicked. Init reads the current group and step from GuideManager and picks one of two layouts.
 * If the step has no target object, it cuts a cutout around the first tower on the board.
 * Otherwise it cuts a cutout around the target and places the click area, hand, arrow and tip
 * there. ClickEvent runs the step callback and either shows the next step or moves GuideManager to
 * the next group and closes the view. OnHide unpauses the game and saves progress.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class GuideUIView : TowerBaseUIView
    {
        [AutoUIInject("MaskNormal")]
        public Transform MaskNormal;
        [AutoUIInject("MaskSpecial")]
        public Transform MaskSpecial;
        [AutoUIInject("Tip")]
        public GameObject Tip;
        [AutoUIInject("Tip/TipText")]
        public LinkImageText TipText;
        [AutoUIInject("Click")]
        public Transform ClickTrans;
        [AutoUIInject("Click")]
        public EventTriggerListener Click;
        [AutoUIInject("Hand")]
        public Transform Hand;
        [AutoUIInject("JianTou")]
        public Transform JianTou;
        [AutoUIInject("TestPos")]
        public Transform TestPos;
        
        /// <summary>
        /// Shader cutout for the normal mask in MaskNormal-local space: x, y are the centre plus
        /// the step offset, and z, w are the hole size.
        /// </summary>
        private Vector4 guidePos;
        private Vector3 contentSize;
        
        private GuideStep guideData;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The game stays paused for as long as the guide is shown; OnHide clears this flag.
            Model.isGamePause = true;
            Init();
        }
        
        public void Init()
        {
            guideData = Singleton<GuideManager>.Instance.GetGuideStepByIndexAndStep(Singleton<GuideManager>.Instance.curGroupIndex,Singleton<GuideManager>.Instance.curGroupStep);
            TipText.text = guideData.tip;
            GameObjectHelper.SetActiveSilent(Tip, true);
            // Resets the tip's default spot on every call. The target layout then overrides it
            // with a world position, while the tower layout keeps it.
            Tip.transform.localPosition = new Vector3(0, 390, 0);
            if (guideData.obj == null)
            {
                Vector2 TankPos = GetCurTankPos();
                float TankWidth = GetCurTankWidth();
                GameObjectHelper.SetActiveSilent(ClickTrans.gameObject, false);
                GameObjectHelper.SetActiveSilent(JianTou.gameObject, false);
                GameObjectHelper.SetActiveSilent(MaskSpecial.gameObject, true);
                GameObjectHelper.SetActiveSilent(MaskNormal.gameObject, false);
                // Centre y drops by half the tower width and the hole is about twice as tall as it
                // is wide. For example, width 80 gives y − 40, width 80 + GetGuideOffset(-12) and
                // height 160 + GetGuideOffset(-39).
                MaskSpecial.GetComponent<Image>().material.SetVector("_Origin",new Vector4(TankPos.x,TankPos.y - TankWidth/2,TankWidth + Model.GetGuideOffset(-12),TankWidth*2 + Model.GetGuideOffset(-39)));
                Transform Bottom = MaskSpecial.transform.Find("Mask1");
                // Moves relative to the current position, so each Init call on the same view adds
                // the offset again.
                Bottom.localPosition = new Vector3(Bottom.localPosition.x+Model.GetGuideOffset(23), Bottom.localPosition.y, 0);
                Hand.localPosition = new Vector3(TankPos.x + 50+Model.GetGuideOffset(-30), 90, 0);
                // The tower layout bobs the hand vertically instead of using the scale pulse that
                // the target layout uses.
                HandYMove();
                return;
            }
            // The screen point is mapped into MaskNormal's local rectangle, so the cutout centre
            // is in the same space the mask material works in.
            Vector3 screenPosition = Singleton<UIModel>.Instance.UI2DCamera.WorldToScreenPoint(guideData.obj.position);
            Vector2 buttonLocalPosition;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MaskNormal.GetComponent<RectTransform>(),screenPosition,Singleton<UIModel>.Instance.UI2DCamera,out buttonLocalPosition );
            // The hole is the target's rect enlarged by a fixed margin plus a device-dependent
            // GetGuideOffset term. A 100×60 button gives z = 130 + GetGuideOffset(-30) and w = 96
            // + GetGuideOffset(-36).
            guidePos = new Vector4(buttonLocalPosition.x + guideData.offset.x, buttonLocalPosition.y + guideData.offset.y, guideData.obj.transform.GetComponent<RectTransform>().rect.width + 30 + Model.GetGuideOffset(-30), guideData.obj.transform.GetComponent<RectTransform>().rect.height + 36 + Model.GetGuideOffset(-36));
            MaskNormal.GetComponent<Image>().material.SetVector("_Origin", guidePos);
            // The click area is 50 larger than the target on each axis, so a 100×60 button gets a
            // 150×110 hit area.
            ClickTrans.GetComponent<RectTransform>().sizeDelta = new Vector2(guideData.obj.transform.GetComponent<RectTransform>().rect.width + 50,guideData.obj.transform.GetComponent<RectTransform>().rect.height + 50);
            GameObjectHelper.SetActiveSilent(ClickTrans.gameObject, true);
            GameObjectHelper.SetActiveSilent(JianTou.gameObject, true);
            GameObjectHelper.SetActiveSilent(MaskSpecial.gameObject, false);
            GameObjectHelper.SetActiveSilent(MaskNormal.gameObject, true);
            Hand.position = guideData.obj.position + guideData.uiOffset;
            // uiOffset is taken back off, so the click area sits on the target itself while the
            // hand is drawn shifted from it.
            ClickTrans.position = Hand.position - guideData.uiOffset;
            // Group 4, step 2 puts the tip and arrow closer to the target (0.55 and 0.2 above)
            // than every other step (0.75 and 0.4).
            if (Singleton<GuideManager>.Instance.curGroupIndex == 4 && Singleton<GuideManager>.Instance.curGroupStep == 2)
            {
                Tip.transform.position = new Vector3(100, Hand.position.y-guideData.uiOffset.y+0.55f, Hand.position.z);
                JianTou.position = Hand.position - guideData.uiOffset+new Vector3(0,0.2f,0);
            }
            else
            {
                Tip.transform.position = new Vector3(100, Hand.position.y-guideData.uiOffset.y+0.75f, Hand.position.z);
                JianTou.position = Hand.position - guideData.uiOffset + new Vector3(0, 0.4f, 0);
            }
            JianTouBigger();
            HandBigger();
        }

        /// <summary>
        /// HandBigger and HandSmaller call each other from OnComplete, so the hand pulses between
        /// 0.8 and 1 scale every 0.5 s while it exists.
        /// </summary>
        private void HandBigger()
        {
            Hand.DOScale(new Vector3(1f, 1f, 1f), 0.5f).OnComplete(() =>
            {
                HandSmaller();
            });
        }
        
        private void HandSmaller()
        {
            Hand.DOScale(new Vector3(0.8f, 0.8f, 1f), 0.5f).OnComplete(() =>
            {
                HandBigger();
            });
        }
        
        private void HandYMove()
        {
            // Moves down to local y −160 over 1 s and repeats 600 times, each time starting again
            // from the start position.
            Hand.DOLocalMoveY(-160, 1).SetLoops(600);
        }

        /// <summary>
        /// Same ping-pong as the hand, but the arrow pulses between 0.9 and 1 scale.
        /// </summary>
        private void JianTouBigger()
        {
            JianTou.DOScale(new Vector3(1f, 1f, 1f), 0.5f).OnComplete(() =>
            {
                JianTouSmaller();
            });
        }

        private void JianTouSmaller()
        {
            JianTou.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.5f).OnComplete(() =>
            {
                JianTouBigger();
            });
        }

        /// <summary>
        /// Runs when the highlighted area is clicked. The step's callback runs first, before the
        /// step counter moves.
        /// </summary>
        public void ClickEvent()
        {
            if (guideData.callBack != null)
            {
                guideData.callBack();
            }
            Singleton<GuideManager>.Instance.curGroupStep++;
            // The step number is incremented before this check, so the check asks whether the
            // group has a step after the one just finished.
            if (Singleton<GuideManager>.Instance.IsContainsGuideGroup(Singleton<GuideManager>.Instance.curGroupIndex, new GuideStep(Singleton<GuideManager>.Instance.curGroupIndex, Singleton<GuideManager>.Instance.curGroupStep)))
            {
                Singleton<GuideManager>.Instance.DoGuide();
            }
            else
            {
                // When the group has no more steps, the index moves to the next group at step 1.
                // This happens before CloseGuideView, so whatever the close triggers sees the new
                // group.
                Singleton<GuideManager>.Instance.curGroupIndex++;
                Singleton<GuideManager>.Instance.curGroupStep = 1;
                Singleton<GuideManager>.Instance.CloseGuideView();
            }
        }

        /// <summary>
        /// Scans the 6×6 tower grid row by row and uses the first non-null tower. If the grid is
        /// empty, it returns (0, 0).
        /// </summary>
        private Vector2 GetCurTankPos()
        {
            Vector2 buttonLocalPosition = new Vector2();
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (Model.twrViews[i,j] != null)
                    {
                        Vector3 screenPosition = Singleton<UIModel>.Instance.UI2DCamera.WorldToScreenPoint(Model.twrViews[i,j].transform.position);
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(MaskNormal.GetComponent<RectTransform>(),screenPosition,Singleton<UIModel>.Instance.UI2DCamera,out buttonLocalPosition );
                        return buttonLocalPosition;
                    }
                }
            }
            return buttonLocalPosition;
        }

        /// <summary>
        /// Uses the same scan order as GetCurTankPos, so width and position come from the same
        /// tower. It returns 0 if no tower exists.
        /// </summary>
        private float GetCurTankWidth()
        {
            float width = 0;
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (Model.twrViews[i,j] != null)
                    {
                        return Model.twrViews[i,j].transform.GetComponent<RectTransform>().rect.width;
                    }
                }
            }
            return width;
        }

        protected override void OnHide()
        {
            base.OnHide();
            Model.isGamePause = false;
            Singleton<GuideManager>.Instance.SaveGuide();
        }
    }
}

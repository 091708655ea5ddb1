/*
 * Extension methods that restart a Spine SkeletonGraphic on one animation and can run a callback
 * when an animation completes. The animation is chosen either by name or by its position in the
 * skeleton data's animation list. The index overload turns the index into a name and then calls
 * the name overload.
 */
using System;
using Spine;
using Spine.Unity;
using UnityEngine;
using AnimationState = Spine.AnimationState;

public static class SkeletonGraphicUtils
{
    public class StateName
    {
        public static string GoldMainScene = "jinbi";
        public static string ChaoPiao = "chaopiao";
        public static string HongBao = "hongbao";
    }

    public static void ResetSkeletonGraphic(this SkeletonGraphic skeletonGraphic, string stateName, bool startLoop, Action completeAction = null)
    {
        skeletonGraphic.startingAnimation = stateName;
        skeletonGraphic.startingLoop = startLoop;
        skeletonGraphic.Initialize(true);
        // The handler is added after Initialize so it sits on the state that plays the starting
        // animation. With startLoop true, Spine raises Complete at the end of every loop, so
        // completeAction can run many times.
        skeletonGraphic.AnimationState.Complete += trackEntry =>
        {
            completeAction?.Invoke();
        };
    }

    /// <summary>
    /// 根据index ,找到对应动画，播放动画
    /// </summary>
    public static void ResetSkeletonGraphic(this SkeletonGraphic skeletonGraphic, int stateIndex, bool startLoop, Action completeAction = null)
    {
        ExposedList<Spine.Animation> animations = skeletonGraphic.SkeletonDataAsset.GetSkeletonData(false).Animations;
        if (stateIndex < 0 || stateIndex >= animations.Count)
        {
            Debug.LogError("动画index超出范围，显示默认动画！");
            // An out-of-range index is clamped instead of rejected. For example, with 5
            // animations, 7 becomes 4 and -2 becomes 0.
            stateIndex = Mathf.Clamp(stateIndex, 0, animations.Count - 1);
        }
        string stateName = animations.Items[stateIndex].Name;
        ResetSkeletonGraphic(skeletonGraphic, stateName, startLoop, completeAction);
    }
}

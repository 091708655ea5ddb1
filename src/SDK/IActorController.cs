/*
 * The control surface for an actor, exposed through IActor. It covers async instantiation,
 * visibility, physics toggles, model points, animation, effects, and movement along waypoint lists
 * or CurvySpline paths. Many members take callbacks or default arguments, so a caller can start an
 * action and react when it ends without polling.
 */
using com.bribevex.Common;
using com.bribevex.SDK.Curvy;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    public interface IActorController : IObject
    {
        IActor IActor { get; }
        bool Active { get; }

        /// <summary>
        /// Returns an IEnumerator, so a caller can step it as a coroutine; the pool priority
        /// defaults to Medium when it is not given.
        /// </summary>
        IEnumerator InstantiateAsync(bool isShow, PrefabPoolManager prefabPoolManager, PrefabPoolManager.PrefabPriority priority = PrefabPoolManager.PrefabPriority.Medium);
        void Show(bool isShow);


        void InitModelComponents();
        void EnableGravity(bool enable);
        void EnableCollider(bool enable);
        /// <summary>
        /// The click callback is optional and receives a PhysicsRaycastHitHelper; it defaults to
        /// null.
        /// </summary>
        void EnableTrigger(bool enable, System.Action<PhysicsRaycastHitHelper> clickColliderAction = null);

        /// <summary>
        /// The point name is typed as object rather than as a specific enum type.
        /// </summary>
        Transform GetModelPointTransform(object modelPointEnumName);
        void SetLayer(int layer);

        // 动画切换
        void PlayAnimation(AnimationId animationId, bool isPlayEffect = true, bool isWaitPlay = false);
        void StopPlayAnimation(AnimationId animationId, bool isFadeOut = true);
        /// <summary>
        /// The length is passed to the callback rather than returned, so the result may arrive
        /// later than the call.
        /// </summary>
        void GetAnimationLength(AnimationId animationId, System.Action<float> action);

        bool IsPlayingAnimation();
        bool IsPlayingAnimation(AnimationId animationId);
        void PlayOrStopAnimationAudio(AnimationId animationId, bool isPlay);

        // 特效
        void AddEffect(GameObject effect);
        /// <summary>
        /// Effects can be added by GameObject, by an array of ids, or by a single id; the
        /// RemoveEffect overloads mirror these three forms.
        /// </summary>
        void AddEffect(int[] effectIds);
        void AddEffect(int effectId);
        void RemoveEffect(GameObject effect, bool isFadeOut = true);
        void RemoveEffect(int[] effectIds, bool isFadeOut = true);
        void RemoveEffect(int effectId, bool isFadeOut = true);
        /// <summary>
        /// RemoveAllEffectsWithId is declared apart from RemoveAllEffect; both fade out by default.
        /// </summary>
        void RemoveAllEffectsWithId(bool isFadeOut = true);
        void RemoveAllEffect(bool isFadeOut = true);
        void DestroyEffect(GameObject effect, bool isFadeOut = true);


        // 移动/旋转
        float Speed { get; set; }

        /// <summary>
        /// Waypoint-list overload: interpolation defaults to TCB with a curvyBias of 0.5, aiming is
        /// off unless isRefreshToAimedTarget is set, and endAction defaults to null.
        /// </summary>
        void Move(List<Vector3> wayPoints, bool isUniform, MoveSpeedType moveSpeedType, float moveSpeedParam,
            CurvyInterpolation curvyInterpolation = CurvyInterpolation.TCB, float curvyBias = 0.5f,
            bool isRefreshToAimedTarget = false, Vector3 aimedTargetPosition = default(Vector3), Transform aimedTargetTransform = null,
            Vector3 offset = default(Vector3), System.Action endAction = null);

        /// <summary>
        /// Spline overload: it has the same defaults as the waypoint form but takes no curvyBias
        /// parameter.
        /// </summary>
        void Move(CurvySpline wayCurvySpline, bool isUniform, MoveSpeedType moveSpeedType, float moveSpeedParam,
            CurvyInterpolation curvyInterpolation = CurvyInterpolation.TCB, 
            bool isRefreshToAimedTarget = false, Vector3 aimedTargetPosition = default(Vector3), Transform aimedTargetTransform = null,
            Vector3 offset = default(Vector3), System.Action endAction = null);

        /// <summary>
        /// By default the spline is destroyed when movement ends; an optional endAction can be
        /// passed.
        /// </summary>
        void EndMove(bool isDestroySpline = true, System.Action endAction = null);
        void StartMove(CurvySpline wayCurvySpline, bool isUniform, MoveSpeedType moveSpeedType, float moveSpeedParam, System.Action endAction = null);

        void SlowDownMoveSpeed(float slowTime);
        /// <summary>
        /// turningTimeInSeconds defaults to 0, and isTurret defaults to false; the other rotation
        /// methods share the same isTurret switch.
        /// </summary>
        void Rotate(Vector3 rotateEulerAngle, float turningTimeInSeconds = 0, bool isTurret = false);
        void RotateTo(Quaternion toRotation, float turningTimeInSeconds = 0, bool isTurret = false);
        void LookAt(Transform aimedTransform, bool isTurret = false);
        void KeepRotation(Quaternion rotation, bool isTurret = false);
    }
}

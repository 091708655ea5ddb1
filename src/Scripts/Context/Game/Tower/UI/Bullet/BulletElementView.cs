/*
 * Moves a bullet sprite each frame toward a fixed point or a followed Transform. While the target
 * is alive, the bullet also turns to face it. On arrival it snaps to the end point, reports that
 * point to the caller's callback, fires the lifetime helper's end action and then stops updating.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Tower
{
    public class BulletElementView : AutoInjectUI
    {
        /// <summary>
        /// While the target exists, the getter overwrites the stored point with the target's
        /// current local position. Once the target is destroyed, Unity's bool test fails and the
        /// last stored point is kept, so the bullet still finishes its flight.
        /// </summary>
        public Vector3 TargetPos
        {
            get
            {
                if (target)
                {
                    targetPos = target.transform.localPosition;
                }
                return targetPos;
            }
            set
            {
                targetPos = value;
            }
        }

        private float flySpeed;
        private System.Action<Vector3> destroyCall;

        private Transform target;
        private Vector3 targetPos;

        private LifeTimeHelper lifeTimeHelper;

        private bool isDestroy;

        /// <summary>
        /// Init must run before the first Update, because Fly reads lifeTimeHelper. The lifetime is
        /// set to the largest float, and the end action is invoked explicitly from Fly on arrival.
        /// </summary>
        public void Init(Transform target,Vector3 targetPos,float targetOffset,float flySpeed,System.Action<Vector3> destroyCall)
        {
            this.flySpeed = flySpeed;
            this.destroyCall = destroyCall;
            this.target = target;
            this.TargetPos = targetPos;
            this.isDestroy = false;
            lifeTimeHelper = GetComponent<LifeTimeHelper>();
            lifeTimeHelper.LifeTimeInSeconds = float.MaxValue;
        }

        void Update()
        {
            Fly();
        }

        private void Fly()
        {
            if (isDestroy)
            {
                return;
            }
            if (target)
            {
                // Uses the world position to compute the facing angle, while the movement below
                // uses local positions.
                Vector3 spriteRotation = new Vector3(AngleUp360(target.position) - 90, -90, 0);
                transform.localEulerAngles = spriteRotation;
            }

            var dir = TargetPos - transform.localPosition;
            var dirNormal = dir.normalized;
            var step = flySpeed * Time.deltaTime;
            // Moves by speed times frame time. When less than one step remains, it lands exactly
            // on the point instead of overshooting. For example, with speed 10 and a 0.1 s frame,
            // the step is 1, so a 0.6 gap triggers arrival.
            if (dir.magnitude >= step)
            {
                var offset = dirNormal * step;
                transform.localPosition += offset;
            }
            else
            {
                transform.localPosition = TargetPos;
                destroyCall?.Invoke(TargetPos);
                // isDestroy is set after the callbacks so that later frames return early and the
                // callback is not invoked again.
                lifeTimeHelper.InvoeEndAction();
                isDestroy = true;
            }
        }

        /// <summary>
        /// Returns the angle from world up to the direction of the target, in [0, 360).
        /// Vector3.Angle gives only 0 to 180, and the cross product's z equals dir.x, which picks
        /// the side. For example, a target straight right gives 90, then z = 1, so the result is
        /// 270; straight left gives 90.
        /// </summary>
        public  float AngleUp360( Vector3 target)
        {
            Vector3 dir = target - transform.position;
            float angle = Vector3.Angle(dir, Vector3.up);

            if (Vector3.Cross(dir, Vector3.up).z > 0)
            {
                angle = 360f - angle;
            }

            return angle;
        }
    }
}

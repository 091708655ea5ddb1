// Stand-in for Spine.Unity's SkeletonGraphic and SkeletonDataAsset (Spine is not available here): a UI
// graphic whose AnimationState plays its starting animation on the frame time times timeScale.
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonDataAsset : Object
    {
        private SkeletonData m_Data;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            return m_Data ?? (m_Data = new SkeletonData());
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string startingAnimation;
        public bool startingLoop;
        public float timeScale = 1f;

        public SkeletonDataAsset SkeletonDataAsset
        {
            get { return skeletonDataAsset ?? (skeletonDataAsset = new SkeletonDataAsset()); }
        }

        public AnimationState AnimationState { get; private set; }

        // a new AnimationState (its handlers are dropped) playing startingAnimation on track 0
        public void Initialize(bool overwrite)
        {
            if (null != AnimationState && !overwrite)
            {
                return;
            }
            AnimationState = new AnimationState(SkeletonDataAsset.GetSkeletonData(false));
            if (!string.IsNullOrEmpty(startingAnimation))
            {
                AnimationState.SetAnimation(0, startingAnimation, startingLoop);
            }
        }

        private void Awake()
        {
            Initialize(false);
        }

        private void Update()
        {
            AnimationState.Update(Time.deltaTime * timeScale);
        }
    }
}

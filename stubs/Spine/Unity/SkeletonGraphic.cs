// Stand-in for the Spine runtime (spine-unity): a UI skeleton (a Graphic, so it has a colour and takes UI fades)
// whose AnimationState advances each frame; it draws nothing.
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string startingAnimation;
        public bool startingLoop;
        public float timeScale = 1;

        [System.NonSerialized] AnimationState state;
        [System.NonSerialized] Skeleton skeleton;

        public AnimationState AnimationState { get { Initialize(false); return state; } }
        public Skeleton Skeleton { get { Initialize(false); return skeleton; } }
        public bool IsValid { get { return state != null; } }

        public void Initialize(bool overwrite)
        {
            if (IsValid && !overwrite) return;
            SkeletonData data = skeletonDataAsset == null ? null : skeletonDataAsset.GetSkeletonData(false);
            if (data == null) return;
            skeleton = new Skeleton(data);
            state = new AnimationState(skeletonDataAsset.GetAnimationStateData());
            if (!string.IsNullOrEmpty(startingAnimation)) state.SetAnimation(0, startingAnimation, startingLoop);
        }

        protected override void Awake()
        {
            base.Awake();
            Initialize(false);
        }

        public virtual void Update()
        {
            Update(Time.deltaTime);
        }

        public virtual void Update(float deltaTime)
        {
            // Only the animation state moves on here; spine-unity also applies that state to the
            // skeleton and rebuilds the mesh each frame.
            if (IsValid) state.Update(deltaTime * timeScale);
        }
    }
}

// Stand-in for the Spine runtime (spine-unity, as modified by the project: SetAnimation, Pause): a skeleton
// whose AnimationState advances each frame; it draws nothing.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        /// <summary>The animation set on track 0 when the skeleton is set up.</summary>
        [SerializeField] string _animationName;
        public bool loop;
        public float timeScale = 1;
        /// <summary>Stops the frame loop's Update; Update(float) still advances.</summary>
        public bool Pause;

        [System.NonSerialized] public AnimationState state;
        [System.NonSerialized] Skeleton skeleton;

        public AnimationState AnimationState { get { Initialize(false); return state; } }
        public Skeleton Skeleton { get { Initialize(false); return skeleton; } }
        public bool valid { get { return state != null; } }

        /// <summary>The animation on track 0. Setting a new name plays it with the current loop flag; an
        /// empty name clears the track.</summary>
        public string AnimationName
        {
            get
            {
                if (!valid) return _animationName;
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.Animation.name;
            }
            set
            {
                Initialize(false);
                if (value == AnimationName) return;
                _animationName = value;
                if (!valid) return;
                if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
                else state.SetAnimation(0, value, loop);
            }
        }

        public virtual void Initialize(bool overwrite)
        {
            if (valid && !overwrite) return;
            SkeletonData data = skeletonDataAsset == null ? null : skeletonDataAsset.GetSkeletonData(false);
            if (data == null) return;
            skeleton = new Skeleton(data);
            state = new AnimationState(skeletonDataAsset.GetAnimationStateData());
            if (!string.IsNullOrEmpty(_animationName)) state.SetAnimation(0, _animationName, loop);
        }

        /// <summary>Plays the animation on track 0 and lifts Pause.</summary>
        public void SetAnimation(string animationName, bool loop)
        {
            Initialize(false);
            Pause = false;
            this.loop = loop;
            _animationName = animationName;
            state.SetAnimation(0, animationName, loop);
        }

        public virtual void Awake()
        {
            Initialize(false);
        }

        public virtual void Update()
        {
            if (!Pause) Update(Time.deltaTime);
        }

        public virtual void Update(float deltaTime)
        {
            if (valid) state.Update(deltaTime * timeScale);
        }

        /// <summary>Where the runtime builds its mesh; the stand-in has nothing to draw.</summary>
        public virtual void LateUpdate()
        {
        }
    }
}

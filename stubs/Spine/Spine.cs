// Stand-in for the Spine runtime (Spine, Spine.Unity): the timeline types that the game's own
// RotateTimeline builds on, and a SkeletonAnimation that keeps its animation settings. There is
// no skeleton data to pose; a non-looping animation runs for one second, then fires Complete.
using UnityEngine;

namespace Spine
{
    public abstract class CurveTimeline
    {
        protected CurveTimeline(int frameCount) => FrameCount = frameCount;

        internal int FrameCount { get; }

        // No curve is ever set, so every frame interpolates linearly.
        public float GetCurvePercent(int frameIndex, float percent) => percent;

        public abstract void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha);
    }

    public class ExposedList<T>
    {
        public T[] Items;
    }

    public class Skeleton
    {
        public ExposedList<Bone> bones;
    }

    public class BoneData
    {
        public float rotation;
    }

    public class Bone
    {
        public BoneData data;
        public float rotation;
    }

    public class Event { }

    public class Animation
    {
        // Index of the first key, stepping by step, whose time is after target.
        public static int binarySearch(float[] values, float target, int step)
        {
            int low = 1, high = values.Length / step - 1;
            while (low < high)
            {
                int mid = (low + high) / 2;
                if (values[mid * step] > target) high = mid;
                else low = mid + 1;
            }
            return low * step;
        }
    }

    public class AnimationState
    {
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public event CompleteDelegate Complete;

        internal void OnComplete() => Complete?.Invoke(this, 0, 1);
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : UnityEngine.Object { }

    public class SkeletonAnimation : MonoBehaviour
    {
        private const float Length = 1;
        private string animationName;
        private float elapsed;

        public SkeletonDataAsset skeletonDataAsset;
        public bool loop;
        public float timeScale = 1;

        public AnimationState state { get; } = new AnimationState();

        // Setting the name that is already playing changes nothing; another name starts over.
        public string AnimationName
        {
            get => animationName;
            set
            {
                if (value == animationName) return;
                animationName = value;
                elapsed = 0;
            }
        }

        public void Reset() => elapsed = 0;

        private void Update()
        {
            if (animationName == null || loop || elapsed > Length) return;
            elapsed += Time.deltaTime * timeScale;
            if (elapsed > Length) state.OnComplete();
        }
    }
}

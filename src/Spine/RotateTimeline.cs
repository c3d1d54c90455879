/*
 * Keys one bone's rotation over time. frames holds pairs of (time, angle), and SetFrame writes
 * pair frameIndex at slots 2*frameIndex and 2*frameIndex+1. Apply finds the pair around the
 * current time and eases the angle with the base class curve. It then moves bone.rotation toward
 * bone.data.rotation plus that angle by the fraction alpha, taking the shorter way round the
 * circle.
 */
using System;

namespace Spine
{
	public class RotateTimeline : CurveTimeline
	{
		protected const int PREV_FRAME_TIME = -2;

		protected const int FRAME_VALUE = 1;

		internal int boneIndex;

		internal float[] frames;

		public RotateTimeline(int frameCount) : base(frameCount)
		{
			this.frames = new float[frameCount * 2];
		}

		/// <summary>Index of the bone in skeleton.bones.</summary>
		public int BoneIndex
		{
			get
			{
				return this.boneIndex;
			}
			set
			{
				this.boneIndex = value;
			}
		}

		public float[] Frames
		{
			get
			{
				return this.frames;
			}
			set
			{
				this.frames = value;
			}
		}

		public void SetFrame(int frameIndex, float time, float angle)
		{
			frameIndex *= 2;
			this.frames[frameIndex] = time;
			this.frames[frameIndex + 1] = angle;
		}

		public override void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha)
		{
			float[] frames = this.frames;
			if (time < frames[0])
			{
				return;
			}
			Bone bone = skeleton.bones.Items[this.boneIndex];
			if (time >= frames[frames.Length - 2])
			{
				// Past the last key, the last angle is held. Wrapping the gap into [-180, 180]
				// means a gap of 350 blends as -10.
				float amount = bone.data.rotation + frames[frames.Length - 1] - bone.rotation;
				while (amount > 180f)
				{
					amount -= 360f;
				}
				while (amount < -180f)
				{
					amount += 360f;
				}
				bone.rotation += amount * alpha;
				return;
			}
			int frameIndex = Animation.binarySearch(frames, time, 2);
			float prevFrameValue = frames[frameIndex - 1];
			float frameTime = frames[frameIndex];
			// frameIndex points at the later key's time and frameIndex-2 at the earlier one's. For
			// keys at 1 and 3 and time 1.5, this gives 1 - (-1.5 / -2) = 0.25.
			float percent = 1f - (time - frameTime) / (frames[frameIndex + PREV_FRAME_TIME] - frameTime);
			percent = this.GetCurvePercent(frameIndex / 2 - 1, (percent < 0f) ? 0f : ((percent > 1f) ? 1f : percent));
			float delta = frames[frameIndex + FRAME_VALUE] - prevFrameValue;
			// Keys of 170 and -170 give -340, which wraps to 20, so the angle eases through 180
			// and not back through 0.
			while (delta > 180f)
			{
				delta -= 360f;
			}
			while (delta < -180f)
			{
				delta += 360f;
			}
			delta = bone.data.rotation + (prevFrameValue + delta * percent) - bone.rotation;
			while (delta > 180f)
			{
				delta -= 360f;
			}
			while (delta < -180f)
			{
				delta += 360f;
			}
			bone.rotation += delta * alpha;
		}
	}
}

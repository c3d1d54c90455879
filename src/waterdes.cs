/*
 * Destroys its object when its SkeletonAnimation's state raises Complete; the handler is attached
 * in Start.
 */
using UnityEngine;

public class waterdes : MonoBehaviour
{
	private void Start()
	{
		GetComponent<SkeletonAnimation>().state.Complete += State_Complete;
	}

	private void State_Complete(Spine.AnimationState state, int trackIndex, int loopCount)
	{
		Destroy(gameObject);
	}
}

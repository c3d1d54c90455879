/*
 * When a Player-tagged collider enters with a BLFL or FLKBB skeleton, it is stopped, skillroler is
 * shown and this box collider is disabled so it fires once. A DSWN skeleton gets its defs child
 * enabled instead.
 */
using UnityEngine;

public class SkillTrigger : MonoBehaviour {
	private GameObject player;
	public GameObject skillroler;
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player") {
			if (other.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "BLFL" || other.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "FLKBB") {
				other.GetComponent<PlayerMove>().enabled = false;
				other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				skillroler.SetActive(true);
				GetComponent<BoxCollider2D>().enabled = false;
			}
			if (other.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "DSWN") {
				other.transform.Find("defs").gameObject.SetActive(true);
			}
		}

	}
}

/*
 * Finds the object named "Player". If its skeleton data asset is named "GKT", this object's
 * HitPlayer is disabled; otherwise this component disables itself.
 */
using UnityEngine;

public class RoleSkill : MonoBehaviour {

	private GameObject player;
	// Use this for initialization
	void Start () {
	player=GameObject.Find("Player");
		if(player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name=="GKT")
		{
			GetComponent<HitPlayer>().enabled=false;
     }
	else
	{
		GetComponent<RoleSkill>().enabled=false;
	}
	}
	
void OnTriggerEnter2D(Collider2D other)
{
	if(other.tag=="Player")
	{
	  }
}
}

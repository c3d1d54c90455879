/*
 * Finds "Player" at start. A skeleton data asset named "SRS" disables this object's HitPlayer; any
 * other asset disables this component.
 */
using UnityEngine;

public class RoleSkillRom7 : MonoBehaviour {

	private GameObject player;
	// Use this for initialization
	void Start () {
	player=GameObject.Find("Player");
		if(player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name=="SRS")
		{
			GetComponent<HitPlayer>().enabled=false;
     }
	else
	{
		GetComponent<RoleSkillRom7>().enabled=false;
	}
	}
	
void OnTriggerEnter2D(Collider2D other)
{
	if(other.tag=="Player")
	{
	  }
}
}

/*
 * Finds "Player" at start. A skeleton data asset named "XXF" disables this object's HitPlayer; any
 * other asset disables this component.
 */
using UnityEngine;

public class RoleSkillRom8 : MonoBehaviour {

	private GameObject player;
	// Use this for initialization
	void Start () {
	player=GameObject.Find("Player");
		if(player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name=="XXF")
		{
			GetComponent<HitPlayer>().enabled=false;
     }
	else
	{
		GetComponent<RoleSkillRom8>().enabled=false;
	}
	}
	
void OnTriggerEnter2D(Collider2D other)
{
	if(other.tag=="Player")
	{
	  }
}
}

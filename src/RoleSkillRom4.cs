/*
 * Finds "Player" at start. A skeleton data asset named "CCXRZ" disables this object's HitPlayer;
 * any other asset disables this component.
 */
using UnityEngine;

public class RoleSkillRom4 : MonoBehaviour {

	private GameObject player;
	// Use this for initialization
	void Start () {
	player=GameObject.Find("Player");
		if(player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name=="CCXRZ")
		{
			GetComponent<HitPlayer>().enabled=false;
     }
	else
	{
		GetComponent<RoleSkillRom4>().enabled=false;
	}
	}
	
void OnTriggerEnter2D(Collider2D other)
{
	if(other.tag=="Player")
	{
	  }
}
}

/*
 * If the Player's skeleton data asset is named "HCXS", HitPlayer is disabled; otherwise this
 * component disables itself. A Player-tagged trigger prints a debug message.
 */
using UnityEngine;

public class RoleSkillRom11 : MonoBehaviour {

	private GameObject player;

	// Use this for initialization
	void Start () {
	player=GameObject.Find("Player");
		if(player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name=="HCXS")
		{
			GetComponent<HitPlayer>().enabled=false;
     }
	else
	{
		GetComponent<RoleSkillRom11>().enabled=false;
	}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="Player")
		{
			print("2222222");
	  }
	}
}

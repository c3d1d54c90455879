/*
 * Turns on one NPC from Npcs picked at random, with the range set by this object's tag.
 * Random.Range(0,3) excludes 3 and yields 0, 1 or 2. Tag "6" also adds Npcs[3] or Npcs[4] by room
 * tier.
 */
using UnityEngine;

public class NpcRandem : MonoBehaviour {

	public GameObject[] Npcs;
	
	// Use this for initialization
	void Start () {
		if(this.gameObject.tag == "6")
		{
			Npcs[Random.Range(0,3)].SetActive(true);
			// romnum / 3 equal to 2 turns on Npcs[3], and above 2 turns on Npcs[4]; the two tests
			// exclude each other, so at most one extra NPC appears.
			if(GameInfoManager._instance.romnum / 3==2)
			{
				Npcs[3].SetActive(true);
			}
			if(GameInfoManager._instance.romnum / 3>2)
			{
				Npcs[4].SetActive(true);
			}
		}
		if(this.gameObject.tag == "9")
		{
			Npcs[Random.Range(0,4)].SetActive(true);

		}
		if(this.gameObject.tag == "10"||this.gameObject.tag == "7")
		{
			Npcs[Random.Range(0,3)].SetActive(true);
		}
		
	}
}

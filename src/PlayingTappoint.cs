/*
 * Moves a selection marker over up to five groups of objects with the arrow keys. Each frame it
 * copies the chosen object's UIButton onClick and position onto itself. Start keeps only non-empty
 * groups, Update steps and wraps the group and item indexes, and Init returns to the first item.
 */
using UnityEngine;
using System.Collections;

public class PlayingTappoint : MonoBehaviour {

	public GameObject[] tappos1;
	public GameObject[] tappos2;
	public GameObject[] tappos3;
	public GameObject[] tappos4;
	public GameObject[] tappos5;

	/// <summary>
	/// i indexes a group in Tappoints, and j indexes an item inside that group.
	/// </summary>
	int  i=0;
	int j=0;
	public ArrayList Tappoints;
	public AudioSource uisound;
	

	// Use this for initialization
	void Start () {

		Tappoints=new ArrayList();

		Tappoints.Add(tappos1);
		Tappoints.Add(tappos2);
		Tappoints.Add(tappos3);
		Tappoints.Add(tappos4);
		Tappoints.Add(tappos5);
		
		// After RemoveAt, the next array shifts into index a, so a-- makes the loop test that
		// index again.
		for(int  a=0;a<Tappoints.Count;a++)
		{
			if((Tappoints[a] as GameObject[]).Length==0)
			{
				Tappoints.RemoveAt(a);
				a--;
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		// Right steps back an item (j--) and Left steps forward (j++). Up and Down change group
		// and restart at its first item.
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
		 if(SaveInfo.soundopen)
					{
					   uisound.PlayOneShot(GameInfoManager._instance.UIsounds[1]);
					}
			j--;
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			 if(SaveInfo.soundopen)
					{
					    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[1]);
					}
			j++;
		}
		
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			 if(SaveInfo.soundopen)
					{
					    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[1]);
					}
			i++;
			j=0;
		}
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			 if(SaveInfo.soundopen)
					{
					    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[1]);
					}
			i--;
			j=0;
		}
		if(i<0)
		{
			i=Tappoints.Count-1;
		}
		if(i>Tappoints.Count-1)
		{
			i=0;
		}
		// Stepping past a group's end moves to the first item of the next group. For example, with
		// group sizes 3 and 2, i=0, j=3 becomes i=1, j=0.
		if(j>(Tappoints[i] as GameObject[]).Length-1)
		{
			j=0;
			i++;
			if(i>Tappoints.Count-1)
			{
				i=0;
			}
		}
		if(j<0)
		{
			i--;
			if(i<0)
			{
				i=Tappoints.Count-1;
			}
			j=(Tappoints[i] as GameObject[]).Length-1;
		}

		// An inactive item is passed over by one step per frame, so a run of inactive items is
		// crossed over several frames. The wrap checks below repeat because j++ can run off the
		// group's end.
		if(!(Tappoints[i] as GameObject[])[j].activeInHierarchy)
		{
			j++;
		}
		if(i<0)
		{
			i=Tappoints.Count-1;
		}
		
		if(i>Tappoints.Count-1)
		{
			i=0;
		}
		if(j>(Tappoints[i] as GameObject[]).Length-1)
		{
			j=0;
			i++;
			if(i>Tappoints.Count-1)
			{
				i=0;
			}
		}
		if(j<0)
		{
			i--;
			if(i<0)
			{
				i=Tappoints.Count-1;
			}
			j=(Tappoints[i] as GameObject[]).Length-1;
		}
		// Taking the chosen button's onClick list makes a click on this marker run that button's
		// handlers.
		GetComponent<UIButton>().onClick=(Tappoints[i] as GameObject[])[j].GetComponent<UIButton>().onClick;
		transform.position=(Tappoints[i] as GameObject[])[j].transform.position;

	}

	public  void Init()
	{
		j=0;
		i=0;
	}

}

/*
 * Moves a selection cursor over a grid of UI buttons using the arrow keys. Start gathers up to
 * five columns of targets and drops any empty ones. Each frame, Update changes the column index i
 * and row index j, wraps both into range, moves the cursor onto the chosen target and copies that
 * target's UIButton onClick. Up and Down also play a UI sound and scroll the listss container in
 * steps of 117 units. Init puts the selection back on the first target.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class AchievementuiTap : MonoBehaviour {
	public GameObject[] tappos1;
	public GameObject[] tappos2;
	public GameObject[] tappos3;
	public GameObject[] tappos4;
	public GameObject[] tappos5;
	private int i;
	private int j;
	/// <summary>
	/// Holds GameObject[] columns; each read casts the entry back with as GameObject[].
	/// </summary>
	public ArrayList Tappoints;
	public AudioSource uisound;
	public GameObject listss;
	// Use this for initialization
	void Start () {
		Tappoints=new ArrayList ();
		Tappoints.Add (tappos1);
		Tappoints.Add (tappos2);
		Tappoints.Add (tappos3);
		Tappoints.Add (tappos4);
		Tappoints.Add (tappos5);
		// Removing an entry during the loop needs the i-- so the entry that slides into slot i is
		// also tested. For example, with tappos2 empty, tappos3 moves to index 1 and is checked on
		// the next pass.
		for (int i=0; i<Tappoints.Count; i++) {
			if((Tappoints[i] as GameObject[]).Length==0)
			{
				Tappoints.RemoveAt(i);
				i--;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		// Left and Right change the column only while this object is tagged select and sits above
		// local y 200.
		if (gameObject.tag == "select") {
			//右移选择分栏
			if (transform.localPosition.y>200) {
					if (Input.GetKeyDown (KeyCode.RightArrow)) {
					i++;
					}
					if (Input.GetKeyDown (KeyCode.LeftArrow)) {
					i--;
					}
			}
		}
		//增加上下点击音效
		//上移
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			if(SaveInfo.soundopen)
			{
				uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
			}
			j--;
			if(transform.localPosition.y>10)
			{
				if(transform.localPosition.y<150)
				{
					if(j>=0)
					{
						listss.transform.localPosition=new Vector3(listss.transform.localPosition.x,listss.transform.localPosition.y-117,listss.transform.localPosition.z);
					}
				}

			}
			// A j of -1 means Up went past the top row. The list is shifted by
			// 117*(tappos1.Length-4), which is 702 for 10 entries, unless it already sits at that
			// offset.
			if(j==-1)
			{
				if((listss.transform.localPosition.y != 117*(tappos1.Length-4 )))
				{
					listss.transform.localPosition=new Vector3(listss.transform.localPosition.x,listss.transform.localPosition.y+117*(tappos1.Length-4),listss.transform.localPosition.z);
				}

			}
		}
		//下移
		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			if(SaveInfo.soundopen)
			{
				uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
			}
			j++;
			if(transform.localPosition.y<-20)
			{
				if(transform.localPosition.y>-150)
				{
					if(j<=(tappos1.Length-2) )
					{
						listss.transform.localPosition=new Vector3(listss.transform.localPosition.x,listss.transform.localPosition.y+117,listss.transform.localPosition.z);
					}
				}
			}
			// A j equal to tappos1.Length means Down went past the last row. The list is shifted
			// back by the same amount, unless it is already at 0.
			if(j==tappos1.Length)
			{
				if((listss.transform.localPosition.y != 0))
				{
					listss.transform.localPosition=new Vector3(listss.transform.localPosition.x,listss.transform.localPosition.y-117*(tappos1.Length-4),listss.transform.localPosition.z);
				}

			}
		}

		// Wraps i and j into range before they are used as indexes. For example, Left from column
		// 0 selects the last column, and Down from the last row selects row 0.
		if (i < 0) {
			i=Tappoints.Count-1;
		}
		if (i > Tappoints.Count-1) {
			i=0;
		}
		if (j > (Tappoints[i] as GameObject[]).Length-1) {
			j=0;
		}
		if (j < 0) {
			j=(Tappoints[i] as GameObject[]).Length-1;
		}

		// An inactive target is skipped by stepping j forward once. The range checks below are
		// then repeated so this step cannot push j past the end.
		if (!(Tappoints[i] as GameObject[])[j].activeInHierarchy) {
			j++;
		}

		if (i < 0) {
			i=Tappoints.Count-1;
		}
		if (i > Tappoints.Count-1) {
			i=0;
		}
		if (j > (Tappoints[i] as GameObject[]).Length-1) {
			j=0;
		}
		if (j < 0) {
			j=(Tappoints[i] as GameObject[]).Length-1;
		}

		// Copying onClick means that pressing this cursor's button runs the selected target's
		// handlers.
		GetComponent<UIButton> ().onClick = (Tappoints [i] as GameObject[]) [j].GetComponent<UIButton> ().onClick;
		transform.position = (Tappoints [i] as GameObject[]) [j].transform.position;


	}

	public void Init(){
		i = 0;
		j = 0;
	}
}

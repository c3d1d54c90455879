/*
 * Makes the camera follow the player on x, on y or on both, each shifted by offset, with z always
 * set to -10. CameraSet switches the mode at runtime.
 */
using UnityEngine;
public class FollowTarage : MonoBehaviour {
	public GameObject player;
	public bool isall;
	public bool onlyx;
	public bool onlyy;
	public float offset;
	public GameObject SRroler;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (isall) {
			transform.position = new Vector3(player.transform.position.x+offset,player.transform.position.y+offset,-10);
		}
	
		// The flags are checked one after another, so if several are set in the Inspector, a later
		// block overwrites the axes an earlier one wrote.
		if (onlyx) {
			transform.position = new Vector3(player.transform.position.x+offset,transform.position.y,-10);
		}
		if (onlyy) {
			transform.position = new Vector3(transform.position.x,player.transform.position.y+offset,-10);
		}
	}
	/// <summary>
	/// 相机跟随方式转换
	/// </summary>
	/// <param name="xyz"></param>
	/// <param name="offset"></param>
	public void CameraSet(string xyz,float offset){
		if (xyz == "x") {
			onlyx=true;
			onlyy=false;
			isall=false;
		}
		if (xyz == "y") {
			onlyx=false;
			onlyy=true;
			isall=false;
		}
		if (xyz == "all") {
			onlyx=false;
			onlyy=false;
			isall=true;
		}
		// In all mode, the same offset is added to both axes. An unrecognised xyz leaves the flags
		// unchanged but still stores the offset.
		this.offset = offset;
	}

}

/*
 * Marks the point where the player enters the cask room. When the Player-tagged collider touches
 * this trigger, the component turns on the room's PlayerControlRom4. It also resizes the player
 * according to its skeleton asset. From then on, Update keeps the main camera on the player.
 * TriggerLeftRom4 later disables this component, which stops the camera tracking.
 */
using UnityEngine;

public class EnterRom4 : MonoBehaviour {

    public GameObject rom4;
     private GameObject camera1;
   private GameObject player;
   /// <summary>
   /// Set on entry and never cleared here. Camera tracking ends only when this component is
   /// disabled.
   /// </summary>
   private bool isinto;
	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player");
        camera1 = GameObject.Find("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {

        if (isinto)
        {
             // The camera follows the player's y only while the player is higher than 0.4 below
             // this trigger. Below that line the camera keeps its height and follows x alone. The
             // camera's own z is always kept.
             if (player.transform.position.y > transform.position.y - 0.4f)
            {
                camera1.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, camera1.transform.position.z);
            }
            else camera1.transform.position = new Vector3(player.transform.position.x,camera1.transform.position.y,camera1.transform.position.z);
            
        }
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // isinto is set before the room control is enabled, so the camera starts tracking on
            // the next frame.
            isinto = true;
            rom4.GetComponent<PlayerControlRom4>().enabled = true;
            // Each listed skeleton asset name maps to a fixed uniform scale between 0.65 and 0.9,
            // with z kept at 1. A skeleton whose name is not listed keeps its current scale.
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "SXJ")
            {
                other.transform.localScale = new Vector3(0.7f, 0.7f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "CCXRZ")
            {
                other.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "XGRZ")
            {
                other.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "SRS")
            {
                other.transform.localScale = new Vector3(0.7f, 0.7f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "RG")
            {
                other.transform.localScale = new Vector3(0.65f, 0.65f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "NYBJL")
            {
                other.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "MZM")
            {
                other.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "MWJ")
            {
                other.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "LJQE")
            {
                other.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "FTY")
            {
                other.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "KLMNY")
            {
                other.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            }
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "CTPX")
            {
                other.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            }
        }

        }
    }

/*
 * Trigger that releases the player from the sledge section. On contact it pans the camera to the
 * player and restarts camera follow after a short delay. It then sets a looping RUN at normal
 * speed, stops SledgeMove and rom1's Level1Groundmove, unparents the player and flags R1.
 */
using UnityEngine;
using System.Collections;

public class PlayerLeft : MonoBehaviour
{
    public GameObject sledge;
    public GameObject rom1;
    public GameObject R1;
    private GameObject camera1;
    private GameObject lastlevel;
    // Use this for initialization
    void Start()
    {
         lastlevel = GameObject.Find("Level3");
        camera1 = GameObject.Find("Main Camera");
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
			iTween.MoveTo(camera1,iTween.Hash("x",other.gameObject.transform.position.x,"time",0.5f));
			StartCoroutine(delays());
            // Reset runs before the loop, animation and time scale are set, so those settings
            // apply to the reset skeleton.
            if (other.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "GKT")
            {
                other.GetComponent<SkeletonAnimation>().Reset();
            }
            other.gameObject.GetComponent<SkeletonAnimation>().loop = true;
            other.gameObject.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
            other.gameObject.GetComponent<SkeletonAnimation>().timeScale = 1f;
            sledge.GetComponent<SledgeMove>().enabled = false;
            other.transform.parent = null;
            rom1.GetComponent<Level1Groundmove>().enabled = false;
            R1.GetComponent<DestoryItself>().isdes = true;
        }
        if (other.tag == "player")
        {
            R1.GetComponent<DestoryItself>().isdes = true;
        }
    }
    /// <summary>
    /// Re-enables FollowTarage after 0.1 s, while the 0.5 s camera tween started above is still
    /// running.
    /// </summary>
    IEnumerator delays()
    {
        yield return new WaitForSeconds(0.1f);
		camera1.GetComponent<FollowTarage> ().enabled = true;
    }
}

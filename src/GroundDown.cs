/*
 * Lowers this object while the game is playing until it settles at local y -2.39, then stops the
 * sledge, removes trigger1, gives control back to PlayerMove and turns off Level1Groundmove.
 */
using UnityEngine;

public class GroundDown : MonoBehaviour
{
    public GameObject trigger1;
    private GameObject player;
    public GameObject Level1;
    public GameObject sledge;

    void Start()
    {
        player = GameObject.Find("Player");
    }


    void Update()
    {

        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            if (transform.localPosition.y > -2.39f)
            {
                transform.Translate(Vector2.down * 0.5f * Time.deltaTime);
            }
            if (transform.localPosition.y < -2.39f)
            { 
                sledge.GetComponent<SledgeMove>().enabled = false;
                // Snapping to exactly -2.39 makes both tests false, so this hand-back runs once
                // and the sinking stops.
                transform.localPosition=new Vector3(16.71f, -2.39f,-0.02f);
                Destroy(trigger1);
				player.GetComponent<PlayerMove>().enabled = true;
                Level1.GetComponent<Level1Groundmove>().enabled = false;
            }
        }
    }
}

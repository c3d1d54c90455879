/*
 * Keeps this object half a unit above the player and toggles its Animator isup flag while Return
 * is held. It destroys itself once the Rom11 end trigger raises islineend or a revive is flagged.
 */
using UnityEngine;

public class JlsMove : MonoBehaviour
{
    private GameObject endtrigger;
    private GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        // The end trigger is looked up by name once here. Its islineend field is then polled every
        // frame.
        endtrigger = GameObject.Find("Trigger_Rom11_3");
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 0.5f, -0.05f);
        if (Input.GetKeyDown(KeyCode.Return))
        {
            GetComponent<Animator>().SetBool("isup", true);
        }
        if (Input.GetKeyUp(KeyCode.Return))
        {
            GetComponent<Animator>().SetBool("isup", false);
        }
        if (endtrigger.GetComponent<EndTriggerRom11>().islineend|| GameInfoManager._instance.isrevive)
        {
            Destroy(this.gameObject);
        }
    }
}

/*
 * Switches between two gravity modes each time the wheel passes a trigger, using
 * PlayerControlRom3's isup flag. When isup is set, gravity becomes 2 and speed 4. Otherwise
 * gravity becomes 0.5 and speed 5. The flag is then flipped and the trigger destroys itself, so
 * each trigger fires once.
 */
using UnityEngine;

public class UpGravityDown : MonoBehaviour {
    public GameObject rom3;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "whell")
        {
            if (rom3.GetComponent<PlayerControlRom3>().isup)
            {
                other.transform.parent.GetComponent<Rigidbody2D>().gravityScale = 2;
                rom3.GetComponent<PlayerControlRom3>().speed = 4;
            }
            else
            {
                other.transform.parent.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
                rom3.GetComponent<PlayerControlRom3>().speed = 5;
            }
            rom3.GetComponent<PlayerControlRom3>().isup = !rom3.GetComponent<PlayerControlRom3>().isup;
            Destroy(this.gameObject);
        }
    }

}

/*
 * Stops the picture when the Player reaches this trigger. This happens at once if the picture's
 * angle is under 1.5 degrees, and after 1.5 s otherwise. Update also clamps the picture at local x
 * 36.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerLeft : MonoBehaviour
{
    public GameObject picture;
    private GameObject lastlevel;
    public GameObject Rom5;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //移动限制，确保在区域内
        if(picture.transform.localPosition.x > 36.5f)
        {
            // Disabling PictureMove leaves its last velocity in place, so this clamp is what halts
            // the picture at the edge.
            picture.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            picture.transform.localPosition = new Vector3(36.5f, 2.76f, -0.05f);
        }
    }
    //与player碰撞
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            //等到画取下来后，停止画的运动
            if (picture.transform.eulerAngles.z < 1.5f)
            {
                picture.GetComponent<PictureMove>().enabled = false;
            }
            else
            {
                StartCoroutine(delay());
            }
        }
    }
    private IEnumerator delay()
    {
        yield return new WaitForSeconds(1.5f);
        picture.GetComponent<PictureMove>().enabled = false;
    }
}

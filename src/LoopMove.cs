/*
 * Wraps this object by offset when its world x leaves the mins to maxs range. At Start it shows
 * clock only when the stored lock lookup for index returns false.
 */
using UnityEngine;

public class LoopMove : MonoBehaviour
{
    public float mins;
    public float maxs;
    public float offset;

    public GameObject clock;
    public int index;
    public bool islck;
    public bool isdown;
    // Use this for initialization
    void Start()
    {
        isclock();
    }

    // Update is called once per frame
    void Update()
    {
        // World x is tested but local x is moved, one offset per frame, so a far overshoot takes
        // several frames.
        if (transform.position.x < mins)
        {
            transform.localPosition = new Vector3(transform.localPosition.x + offset, transform.localPosition.y, transform.localPosition.z);
        }
        if (transform.position.x > maxs)
        {
            transform.localPosition = new Vector3(transform.localPosition.x - offset, transform.localPosition.y, transform.localPosition.z);
        }
    }

    public void isclock()
    {
        // Indexes up to 28 use getXmlisclock and 29 and above use getXmlromisclock, so each index
        // takes exactly one branch.
        if(index < 29)
        {
            clock.SetActive(!LoadInfos._instance.getXmlisclock(index.ToString()));
        }
        if(index > 28)
        {
            clock.SetActive(!LoadInfos._instance.getXmlromisclock(index.ToString()));
        }
    }
}

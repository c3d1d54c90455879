/*
 * Turns the four UIKeyBinding arrows on or off every frame based on the cursor's local height, so
 * at most one pair responds to keys.
 */
using UnityEngine;

public class SelectUI : MonoBehaviour
{

    public GameObject romforward;
    public GameObject rombackward;
    public GameObject roleforward;
    public GameObject rolebackward;
    public GameObject tappoint;
    public string[] Romname;

    // Update is called once per frame
    void Update()
    {
        // Role arrows work only for y strictly between -150 and 0, and room arrows only between
        // 100 and 200. At y 150, the first else turns the role arrows off and the second block
        // turns the room arrows on. Anywhere outside both ranges all four are off, since each else
        // clears its own pair.
        if (tappoint.transform.localPosition.y > -150 && tappoint.transform.localPosition.y < 0)
        {
            rombackward.GetComponent<UIKeyBinding>().enabled = false;
            romforward.GetComponent<UIKeyBinding>().enabled = false;
            roleforward.GetComponent<UIKeyBinding>().enabled = true;
            rolebackward.GetComponent<UIKeyBinding>().enabled = true;
        }
        else
        {
            roleforward.GetComponent<UIKeyBinding>().enabled = false;
            rolebackward.GetComponent<UIKeyBinding>().enabled = false;
        }
        if (tappoint.transform.localPosition.y > 100 && tappoint.transform.localPosition.y < 200)
        {
            rombackward.GetComponent<UIKeyBinding>().enabled = true;
            romforward.GetComponent<UIKeyBinding>().enabled = true;
            roleforward.GetComponent<UIKeyBinding>().enabled = false;
            rolebackward.GetComponent<UIKeyBinding>().enabled = false;
        }
        else
        {
            rombackward.GetComponent<UIKeyBinding>().enabled = false;
            romforward.GetComponent<UIKeyBinding>().enabled = false;
        }

    }
}

/*
 * Closes this panel and shows the main UI once tappoint has been active for a while and
 * isfirstsign is false.
 */
using UnityEngine;

public class SignUI : MonoBehaviour
{
    public GameObject tappoint;
    public float timer;
    // Update is called once per frame
    void Update()
    {
        if (tappoint.activeInHierarchy && !Gamemanager._instance.isfirstsign)
        {
            timer -= Time.deltaTime;
            // The timer counts down past -2 before closing, so starting from 0 this takes just
            // over two seconds.
            if (timer < -2)
            {
                timer = 0;
                CloseSignUI();
            }
        }

    }
    private void CloseSignUI()
    {
        gameObject.SetActive(false);
        Gamemanager._instance.Mainui.SetActive(true);
    }

}

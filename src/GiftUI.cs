using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Closes the gift screen two seconds after the tap pointer shows while a gift is pending.
/// </summary>
public class GiftUI : MonoBehaviour
{
    public GameObject tappoint;

    // Update is called once per frame
    void Update()
    {
        if (tappoint.activeInHierarchy && Gamemanager._instance.ishaveGift)
        {
            // Invoke is issued every frame while the condition holds, so CloseGiftUI can run more
            // than once.
            Invoke("CloseGiftUI", 2.0f);
        }
    }
    void CloseGiftUI()
    {
        gameObject.SetActive(false);
        Gamemanager._instance.Mainui.SetActive(true);
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Closes the gift screen two seconds after the tap pointer shows while a gift is pending.
/// </summary>
public class GiftUI : MonoBehaviour
{
    public GameObject tappoint;
    private bool isclosing;

    // Update is called once per frame
    void Update()
    {
        if (tappoint.activeInHierarchy && Gamemanager._instance.ishaveGift && !isclosing)
        {
            // One close is queued at a time; CloseGiftUI lets the next showing queue its own.
            isclosing = true;
            Invoke("CloseGiftUI", 2.0f);
        }
    }
    void CloseGiftUI()
    {
        isclosing = false;
        gameObject.SetActive(false);
        Gamemanager._instance.Mainui.SetActive(true);
    }
}

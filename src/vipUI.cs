/*
 * Shows the VIP panel's state. Start loads the VIP and gift flags. Each frame, Update picks the
 * buy and gift buttons to show and points the TapPoint's first tappos1 and tappos3 entries at the
 * visible ones. The panel closes itself about 2 seconds after it is seen by a VIP who has not yet
 * got the gift.
 */
using UnityEngine;

public class vipUI : MonoBehaviour
{
	public GameObject tappoint;

	public GameObject buyvip;

	public GameObject unbuyvip;

	public GameObject getgif;

	public GameObject ungetgift;

	public float timer;

	private void Start()
	{
		SaveInfo.isvip = LoadInfos._instance.getXmlisVIP();
		SaveInfo.ishavegift = LoadInfos._instance.getXmlvipgift();
	}

	private void Update()
	{
		// Counts down from timer's current value and closes at -2. From 0, that takes just over 2
		// seconds, after which timer is reset.
		if (this.tappoint.activeInHierarchy && SaveInfo.isvip && ! SaveInfo.ishavegift)
		{
			this.timer -= Time.deltaTime;
			if (this.timer < -2f)
			{
				this.timer = 0f;
				this.CloseVipUI();
			}
		}
		if (SaveInfo.isvip)
		{
			this.buyvip.SetActive(false);
			this.unbuyvip.SetActive(true);
			// The VIP flag is never cleared here, so the bought state stays shown once it is set.
			this.tappoint.GetComponent<TapPoint>().tappos1[0] = this.unbuyvip;
		}
		if (SaveInfo.ishavegift)
		{
			this.getgif.SetActive(true);
			this.ungetgift.SetActive(false);
			this.tappoint.GetComponent<TapPoint>().tappos3[0] = this.getgif;
		}
		else
		{
			this.getgif.SetActive(false);
			this.ungetgift.SetActive(true);
			this.tappoint.GetComponent<TapPoint>().tappos3[0] = this.ungetgift;
		}
	}

	private void CloseVipUI()
	{
		gameObject.SetActive(false);
		Gamemanager._instance.Mainui.SetActive(true);
	}
}

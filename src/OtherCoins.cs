using UnityEngine;

public class OtherCoins : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		// This label is re-copied every frame from the main coin label so the two never drift
		// apart.
		transform.Find("CoinNumber").GetComponent<UILabel>().text=Gamemanager._instance.Coinnum.text;

	}


}

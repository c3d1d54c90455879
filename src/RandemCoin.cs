using UnityEngine;

public class RandemCoin : MonoBehaviour {
	
	public GameObject[] coins;

	// Use this for initialization
	void Start () {
		// Turns on one of coins[0..4]; the array needs at least five entries.
		coins[Random.Range(0,5)].SetActive(true);
	}
}

/*
 * Moves one coin from pickup to the HUD. Start finds Player and Main Camera by name. A trigger
 * contact with the player, wheel or select collider adds coins to playingcoin and sets isget.
 * Update then flies the coin toward the camera's top right and shrinks it. Once the coin is past
 * that corner, Update pulses coincc's TweenScale and destroys the coin.
 */
using UnityEngine;

public class coinDes : MonoBehaviour
{
	private GameObject player;

	private bool isget;

	private GameObject camera1;

	private void Start()
	{
		this.player = GameObject.Find("Player");
		this.camera1 = GameObject.Find("Main Camera");
	}

	private void Update()
	{
		if (GameInfoManager._instance.gamestate == GameState.Playing)
		{
			// With the CTPX skeleton, a coin not under a parent tagged "4" is pulled toward the
			// player while inside a 5 by 5 box centered on the coin.
			if (this.player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "CTPX" && this.transform.parent.tag != "4" && ! this.isget && this.player.transform.position.x > this.transform.position.x - 2.5f && this.player.transform.position.x < this.transform.position.x + 2.5f && this.player.transform.position.y > this.transform.position.y - 2.5f && this.player.transform.position.y < this.transform.position.y + 2.5f)
			{
				this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.player.transform.position.x, this.player.transform.position.y, this.transform.position.z), 10f * Time.deltaTime);
			}
			if (this.isget)
			{
				// The target sits 5 right and 3.3 up from the camera. Each frame covers a tenth of
				// the remaining gap.
				this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.camera1.transform.position.x + 5f, this.camera1.transform.position.y + 3.3f, this.transform.position.z), 0.1f);
				this.transform.localScale = Vector3.Lerp(this.transform.localScale, new Vector3(0.5f, 0.5f, 1f), 0.5f);
			}
		}
		// This check runs in every game state, so a collected coin still finishes once it crosses
		// 4 right and 3 up of the camera.
		if (this.isget && this.transform.position.x > this.camera1.transform.position.x + 4f && this.transform.position.y > this.camera1.transform.position.y + 3f)
		{
			GameInfoManager._instance.coincc.GetComponent<TweenScale>().enabled = true;
			GameInfoManager._instance.coincc.GetComponent<TweenScale>().PlayForward();
			this.isget = false;
			Destroy(gameObject);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if ((other.tag == "Player" || other.tag == "whell" || other.tag == "select") && !this.isget)
		{
			// Parenting to the camera keeps the coin's flight relative to the screen while the
			// camera scrolls.
			this.transform.parent = this.camera1.transform;
			GameInfoManager._instance.isgetcoin = true;
			// Coins are worth 40 with the ZZCQG skeleton, 20 with YPL and 10 with any other
			// skeleton.
			if (this.player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "ZZCQG")
			{
				GameInfoManager._instance.playingcoin += 40;
			}
			else if (this.player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "YPL")
			{
				GameInfoManager._instance.playingcoin += 20;
			}
			else
			{
				GameInfoManager._instance.playingcoin += 10;
			}
			this.isget = true;
		}
	}
}

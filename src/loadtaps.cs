/*
 * On Start, shows one of four tip strings on the UILabel. Random.Range with int arguments excludes
 * 4, so the index is 0 to 3.
 */
using UnityEngine;

public class loadtaps : MonoBehaviour
{
	private string[] taps = new string[4];

	private void Start()
	{
		this.taps[0] = "温馨提示：累积积分可以解锁新的房间。";
		this.taps[1] = "温馨提示：升级宠物可以提升积分加成。";
		this.taps[2] = "温馨提示：使用带有技能的宠物可以更加轻松的过关。";
		this.taps[3] = "温馨提示：激活VIP特权可以领取VIP礼包。";
		GetComponent<UILabel>().text = this.taps[Random.Range(0, 4)];
	}
}

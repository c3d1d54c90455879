/*
 * Holds a role's level, addscore and isclock values, with no behaviour of its own.
 */
using UnityEngine;

public class Roleinfo : MonoBehaviour {

    public int level;
	public int addscore;
	public bool isclock;
}

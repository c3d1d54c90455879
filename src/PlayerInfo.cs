/*
 * Keeps the player's coin and exp values in memory and exposes the last awakened instance through
 * static _instance.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour {

	public static PlayerInfo _instance;


	private int _coin;

	private int _exp;




	void Awake()
	{
		_instance=this;
	}


	public int Coin
	{
		set{
				_coin=value;
				
			}

		get{
			return _coin;
		}

	}

	public int Exp
	{
		set{
			_exp=value;
		}

		get{
			return _exp;
		}

	}


}

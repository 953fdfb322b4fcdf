using UnityEngine;

/// <summary>
/// Store items in the order of GameManager.StoreProducts: the store screen casts row numbers to
/// this enum, batting items 0 to 3 and bowling items 4 to 6. It lives here, as Player_Details.cs
/// holds its enums, because a file STORE.cs beside Store.cs is the same file to MSBuild.
/// </summary>
public enum STORE
{
	SPRING_BAT,
	VAMPIRE_BATSMAN,
	BAT_MAD_UMPIRE,
	JUMP_TO_SEMIFINAL,
	FIRE_BALL,
	SPEED_BALL,
	BALL_MAD_UMPIRE
}

/// <summary>
/// Power-ups bought with coins. An item is owned while its PlayerPrefs key (its name in
/// GameManager.StoreProducts) is not 0.
/// </summary>
public class Store : MonoBehaviour
{
	private static Store _instance = null;

	public static Store SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Store)) as Store;
			}

			return _instance;
		}
	}

	/// <summary>
	/// Buys the item at its price in GameManager.StoreCoinsBuyValue and raises the store's success
	/// popup; when the coins are short nothing is taken and the insufficient-coins popup shows.
	/// </summary>
	public void UnLock(STORE item)
	{
		GameManager manager = GameManager.SharedInstance;
		int price = manager.StoreCoinsBuyValue[(int)item];
		if(manager.goldcount >= price)
		{
			manager.increaseORdecreaseGold(-price);
			PlayerPrefs.SetInt(manager.StoreProducts[(int)item], 1);
			manager.store_popup_success = true;
		}
		else
		{
			manager.store_popup_insufficient_coins = true;
		}
	}

	public bool isUnLock(STORE item)
	{
		return PlayerPrefs.GetInt(GameManager.SharedInstance.StoreProducts[(int)item]) != 0;
	}

	/// <summary>
	/// Uses the item up: it has to be bought again.
	/// </summary>
	public void Lock(STORE item)
	{
		PlayerPrefs.SetInt(GameManager.SharedInstance.StoreProducts[(int)item], 0);
	}
}

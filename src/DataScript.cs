/*
 * A persistent singleton that stores the player's progress in PlayerPrefs and copies coin and item
 * counts into static fields. On a first launch, Start fills in default keys. A missing "removeAds"
 * key marks that first launch: it grants the starting coins, opens the welcome panel and creates
 * the character entries. Start writes that key later on, so this happens only once. Most setters
 * call PlayerPrefs.Save right away; AddItem only sets the value.
 */
using UnityEngine;

public class DataScript : MonoBehaviour
{
	public static DataScript Instance = null;
	
	/// <summary>
	/// currentScore counts one run; highScore mirrors the saved "HiScore" value.
	/// </summary>
	public int currentScore;
	public int highScore;
	/// <summary>
	/// Static, so every script reads the same coin total; it is loaded from "Coin" in Start.
	/// </summary>
	public static int coin;
	public static int health;

	public static int mana;
	public static int item;
	
	/// <summary>
	/// Upper limit that UpgradeAllHealth raises "characterHealth" to.
	/// </summary>
	public int maxHealth = 6;
	
	/// <summary>
	/// Upper limit for owned health and mana items, checked by CanBuyHealth and CanBuyMana.
	/// </summary>
	private int maxItem = 5;
	
	/// <summary>
	/// Coin multiplier for kills: 1 by default, 2 once double coin is bought.
	/// </summary>
	public int mulCoin = 1;
	
	
	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			//kick off our fun!
			DontDestroyOnLoad(gameObject);
		}
		//Then check, if I am not the instance..
		else if (this != Instance)
		{
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		currentScore = 0;
        
		// The score panel may not exist in the current scene.
		if(ScorePanel.instance!=null)
		{
			ScorePanel.instance.SetScore(currentScore);
		}
		
		if (!PlayerPrefs.HasKey("HiScore"))
		{
			PlayerPrefs.SetInt("HiScore", 0);
		}
		highScore = PlayerPrefs.GetInt("HiScore");
		//show welcome panel and init character data
		if (!PlayerPrefs.HasKey("removeAds"))
		{
			PlayerPrefs.SetInt("Coin", 9000);
			TutorialStateMachine.instance.ShowWelcomePanel();
			InitCharData();
		}
		
		//check if user have item
		if (!PlayerPrefs.HasKey("Item"))
        {
            PlayerPrefs.SetInt("Item",5);
        }
        
		//some check here
		if(!PlayerPrefs.HasKey("numItemHealth"))
		{
			PlayerPrefs.SetInt("numItemHealth",1);
		}
		
		if(!PlayerPrefs.HasKey("numItemMana"))
		{
			PlayerPrefs.SetInt("numItemMana",1);
		}

		if(!PlayerPrefs.HasKey("DoubleCoin"))
		{
			PlayerPrefs.SetInt("DoubleCoin",0);
		}
		
		// Read after the defaults are written, so both statics reflect any values seeded above.
		coin = PlayerPrefs.GetInt("Coin");
		item = PlayerPrefs.GetInt("Item");
		
		if(HasBuyDoubleCoin())
		{
			mulCoin = 2;	
		}

		// Writing this key ends first-launch detection, so the welcome block above never runs
		// again.
		if(!PlayerPrefs.HasKey("removeAds"))
		{
			PlayerPrefs.SetInt("removeAds", 0);
		}	

		if(!PlayerPrefs.HasKey("currentId"))
		{
			PlayerPrefs.SetInt("currentId", 0);
		}

		if(!PlayerPrefs.HasKey("randomMode"))
		{
			PlayerPrefs.SetInt("randomMode", 0);
		}	
		
		if(!PlayerPrefs.HasKey("characterHealth"))
		{
			PlayerPrefs.SetInt("characterHealth", 4);
		}
		
		// One save commits every default written above.
		PlayerPrefs.Save();
	}
	
	public  bool IsEnableRandomMode()
	{
		int randomMode = PlayerPrefs.GetInt("randomMode");
		if(randomMode == 0)
			return false;
		else
			return true;
	}
	
	public void TurnOnRandomMode()
	{
		PlayerPrefs.SetInt("randomMode", 1);
		PlayerPrefs.Save();
	}

	public void TurnOffRandomMode()
	{
		PlayerPrefs.SetInt("randomMode", 0);
		PlayerPrefs.Save();
	}
	
	public int GetCurrentId()
	{
		return PlayerPrefs.GetInt("currentId");
	}

	public void SetCurrentId(int id)
	{
		PlayerPrefs.SetInt("currentId", id);
		PlayerPrefs.Save();
	}
	
	public void RemoveAds()
	{
		PlayerPrefs.SetInt("removeAds", 1);
		PlayerPrefs.Save();
	}
	
	public bool IsBuyRemoveAds()
	{
		return PlayerPrefs.GetInt("removeAds") == 1;
	}
	
	public int GetCurrentHealth()
	{
		return PlayerPrefs.GetInt("characterHealth");
	}
	
	public void UpgradeHealth()
	{
		int health = PlayerPrefs.GetInt("characterHealth");
		health++;
		PlayerPrefs.SetInt("characterHealth", health);
		PlayerPrefs.Save();
	}
	
	public void UpgradeAllHealth()
	{
		// For example, health 4 with maxHealth 6 runs UpgradeHealth twice; at 6 or more nothing
		// changes.
		while(GetCurrentHealth() < maxHealth)
		{
			UpgradeHealth();
		}
	}

	public void AddScore()
	{
		currentScore++;
		ScorePanel.instance.SetScore(currentScore);
	}

	public void ResetScore()
	{
		currentScore = 0;
	}
	
	public void SetHighScore()
	{
		// Saves the larger of the run score and the stored best, so calling it with a lower score
		// rewrites the same best.
		highScore = currentScore > highScore ? currentScore : highScore;
		SaveHiScore(highScore);
	}
	
	public int GetHiScore()
	{
		return PlayerPrefs.GetInt("HiScore");
	}
	
	public void SaveScore()
	{
		// Stores the last run's score, read back through GetScore.
		PlayerPrefs.SetInt("Score", currentScore);
		PlayerPrefs.Save();
	}
	
	public int GetScore()
	{
		return PlayerPrefs.GetInt("Score");	
	}
	
	public void SaveHiScore(int hi)
	{
		PlayerPrefs.SetInt("HiScore", hi);
		PlayerPrefs.Save();
	}
	
	public bool HasBuyDoubleCoin()
	{
		if(PlayerPrefs.GetInt("DoubleCoin") == 0)
			return false;
		else
			return true;
	}
	
	public void BuyDoubleCoin()
	{
		PlayerPrefs.SetInt("DoubleCoin",1);
		PlayerPrefs.Save();
		mulCoin = 2;
	}
	
	//addcoin
	public void AddCoin(int num)
	{
		coin += num;
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
	}
	
	//add coin when kill enemy
	public void AddCoinWhenKillEnemy(int num)
	{
		// For example, num 5 with mulCoin 2 adds 10 coins, saves them, and refreshes the coin
		// display.
		coin += num * mulCoin;
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
		UI_Coin.instance.UpdateCoin();
	}
	
	//reward when player die
	public  void AddRewardCoin(int num)
	{
		coin += num;
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
	}

	//use coin to buy character
	public void BuyCharacter(int price)
	{
		// Subtracts the price from the coin total and saves it.
		coin -= price;
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
	}
	
	//use item
	public void UseItem()
	{
		AddItem(-1);
	}
	
	public void AddItem(int num)
	{
		// This method does not call Save itself; the value is written to disk by a later
		// PlayerPrefs.Save.
		item += num;
		PlayerPrefs.SetInt("Item", item);
	}
	
	//check if we can buy item
	public bool CanBuyHealth()
	{
		// For example, 4 owned items is under maxItem 5, so buying is allowed; at 5 it is not.
		return GetNumItemHealth() < maxItem ? true : false;
	}
	public bool CanBuyMana()
	{
		return GetNumItemMana() < maxItem ? true : false;
	}
	
	public int GetNumItemHealth()
	{
		return PlayerPrefs.GetInt("numItemHealth");
	}
	
	public void SaveItemHealth(int num)
	{
		PlayerPrefs.SetInt("numItemHealth", num);
		PlayerPrefs.Save();
	}

	public int GetNumItemMana()
	{
		return PlayerPrefs.GetInt("numItemMana");
	}
	
	public void SaveItemMana(int num)
	{
		PlayerPrefs.SetInt("numItemMana", num);
		PlayerPrefs.Save();
	}
	
	public void BuyItemHealth()
	{
		// Reads, increments and saves the count; CanBuyHealth is the caller's limit check.
		int num = GetNumItemHealth();
		num++;
		SaveItemHealth(num);
	}
	
	public void BuyItemMana()
	{
		int num = GetNumItemMana();
		num++;
		SaveItemMana(num);
	}
	
	//buy item
	//useful for testing
	public void BuyItem()
	{
		AddItem(10);
	}
	
	//init character
	public  void InitCharData()
	{
		//characters are stored under their ids "0" to "21"
		for(int id = 0; id <= 21; id++)
		{
			string key = id.ToString();
			if(!PlayerPrefs.HasKey(key))
			{
				PlayerPrefs.SetInt(key, 0);
			}
		}
		
		PlayerPrefs.Save();
	}
}

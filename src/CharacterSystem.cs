/*
 * Drives a character-selection screen: a static index, currentId, steps through the sprites with
 * wraparound, and each change refreshes the image and the unlock button. Each character's unlock
 * flag lives in PlayerPrefs under its id as a decimal string, and a value of 1 means unlocked.
 * Start loads the saved id from DataScript, and SaveCurrentId writes it back. Unlock spends coins
 * through DataScript when the balance covers the price from GetPriceOfChar.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSystem : MonoBehaviour {

	public int maxId;
	public Sprite[] sprites;
	public Image characterImage;
	public Text unlockBtnText;
	public Button unlockButton;
	/// <summary>
	/// Assigned in Awake, so it points at the most recently awakened instance.
	/// </summary>
	public static CharacterSystem instance ;
	/// <summary>
	/// Indexes sprites directly, so it must stay within 0..maxId and within the array's length.
	/// </summary>
	public static int currentId = 0 ;
	public int numChar ;
	private int verson = 2;

	void Awake(){
		instance = this;
	}

	void Start () {
		currentId = DataScript.Instance.GetCurrentId () ;
		characterImage.sprite = sprites [currentId];
		UpdateUnlockButtonText();
	}

	public void Next(){
		SoundManager.Instance.MakeClickSound ();
		currentId += 1 ;
		// With maxId 21, Next from 21 wraps to 0, and Previous from 0 wraps to 21.
		if (currentId > maxId) {
			currentId = 0 ;
		}

		characterImage.sprite = sprites [currentId];
		UpdateUnlockButtonText();
		TutorialStateMachine.instance.ChangeCharacter ();

	}

	public void Previous(){
		SoundManager.Instance.MakeClickSound ();
		currentId -= 1 ;
		if (currentId < 0) {
			currentId = maxId;
		}
		characterImage.sprite = sprites [currentId];
		UpdateUnlockButtonText();
		TutorialStateMachine.instance.ChangeCharacter ();
	}

	public void UpdateUnlockButtonText(){
		// An unlocked character shows its name on a disabled button, and a locked one shows its
		// price on a clickable button.
		if (HasUnlock (currentId)) {
			unlockBtnText.text = GetCharName(currentId) ;
			unlockButton.interactable = false;
			return ;
		} 
		unlockBtnText.text = GetPriceOfChar(currentId) +"" ; 
		unlockButton.interactable = true;
	}

	public bool HasUnlock(int id){
		// Id 5 reads key "5". A key that was never set reads 0, so a character that was never
		// bought counts as locked.
		string charStr = ""+ id ;
		if (PlayerPrefs.GetInt (charStr) == 1) {
			return true;
		} 
		return false;
	}

	public void SaveCurrentId (){
		DataScript.Instance.SetCurrentId ( currentId );
	}

	public int GetPriceOfChar(int id){
		switch (id) {
		case 0:
			return 3000 ;
		case 1:
			return 3000 ;
		case 2:
			return 3000 ;
		case 3:
			return 3000 ;
		case 4:
			return 3000 ;
		case 5:
			return 5000 ;
		case 6:
			return 5000 ;
		case 7:
			return 3000 ;
		case 8:
			return 5000 ;
		case 9:
			return 5000 ;
		case 10:
			return 5000 ;
		case 11:
			return 7000 ;
		case 12:
			return 7000 ;
		case 13:
			return 7000 ;
		case 14:
			return 10000 ;
		case 15:
			return 12000 ;
		case 16:
			return 12000 ;
		case 17:
			return 20000 ;
		case 18:
			return 20000 ;
		case 19:
			return 25000 ;
		case 20:
			return 30000 ;
		case 21:
			return 5000 ;
		}
		// Ids outside 0..21 fall back to a price of 5000.
		return 5000 ;
	}

	public string GetCharName(int id){
		switch (id) {
		case 0:
			return "GokZ";
		case 1:
			return "VegetZ";
		case 2:
			return "PicolZ";
		case 3:
			return "GohaZ";
		case 4:
			return "FrieaZ";
		case 5:
			return "TrunksZ";
		case 6:
			return "TienZ";
		case 7:
			return "KrilinZ";
		case 8:
			return "Goten";
		case 9:
			return "Trunks";
		case 10:
			return "P-Cell";
		case 11:
			return "Majin-V";
		case 12:
			return "M-Gohan";
		case 13:
			return "Vegito";
		case 14:
			return "Barock";
		case 15:
			return "Gold-Fide";
		case 16:
			return "SSJ3";
		case 17:
			return "SSJ4-Gok";
		case 18:
			return "Veg-SSJ4";
		case 19:
			return "Future Trunks";
		case 20:
			return "Blue SSJ";
		case 21:
			return "Enel";
		}
		return "Hero";
	}

	public bool CanPlay(){
		if (HasUnlock (currentId)) {
			return true;
		}
		return false;
	}

	public void Unlock(){
		string charStr =""+ currentId ;
		// The flag is saved before BuyCharacter deducts the price. When coins fall short, only the
		// click sound plays.
		if (DataScript.coin >= GetPriceOfChar(currentId)) {
			PlayerPrefs.SetInt (charStr, 1);
			PlayerPrefs.Save ();
			DataScript.Instance.BuyCharacter(GetPriceOfChar(currentId));
			SoundManager.Instance.MakeUnlockSound ();
			UpdateUnlockButtonText();
			TutorialStateMachine.instance.UnlockBtnClick ();
			return ;
		} 
		SoundManager.Instance.MakeClickSound ();
	}

	public void UnlockAll(){
		// The inclusive bound covers ids 0 through maxId. Coins are not charged and the button
		// text is not refreshed.
		for (int i = 0; i <= maxId; i++) {
			PlayerPrefs.SetInt (""+ i, 1);
		}
		PlayerPrefs.Save ();
	}

}

/*
 * Holds the mana item stock in the same way as HealthItem. The count is loaded from DataScript,
 * shown in the text tagged "ManaButton", capped at MAX_NUM and saved on every change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaItem : Item {

	private Text txt_numMana;
	public static ManaItem Instance;
	public GameObject effect;
	void Awake(){
		Instance = this;
	}
	void Start(){
		currentNum = DataScript.Instance.GetNumItemMana ();
		txt_numMana = GameObject.FindGameObjectWithTag ("ManaButton").GetComponent<Text> ();
		txt_numMana.text = currentNum+"";
	}
	public override void AddItem(){
		currentNum++;
		if (currentNum >= MAX_NUM) {
			currentNum =MAX_NUM;
		}
		SaveData (currentNum);
		SetTxtNumHealth (currentNum);
		
	}
	/// <summary>
	/// Needs only stock above zero. Btn_ManaItem checks CanUseMana first and applies the skill
	/// effects itself.
	/// </summary>
	public override void UseItem(){
		if (currentNum>0) {
			SoundManager.Instance.MakeHealSound ();
			currentNum--;
			SaveData(currentNum);
			SetTxtNumHealth(currentNum);
			effect.SetActive (true);
			
		} else {
			SoundManager.Instance.MakeClickSound ();
		}

		
		
	}
	public bool CanUseMana(){
		if (currentNum > 0) {
			return true;
		}
		return false;
	}
	
	public override void SaveData(int num){
		DataScript.Instance.SaveItemMana (num);
	}
	/// <summary>
	/// Updates the mana counter text, despite the method's name.
	/// </summary>
	public void SetTxtNumHealth(int mana){
		txt_numMana.text = mana+"";
	}
}

/*
 * Holds the player's stock of health items. The count is loaded from DataScript, shown in the text
 * tagged "HealthButton", and saved on every change. Using an item heals through PlayerController
 * only when stock remains and current health is below max.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthItem : Item {


	private PlayerController playerController;
	private Text txt_numHealth;
	public GameObject effect;
	public static HealthItem instance;

	void Awake(){
		instance = this;
	}
	void Start(){
		currentNum = DataScript.Instance.GetNumItemHealth ();

		playerController = GetComponent<PlayerController>();
		txt_numHealth = GameObject.FindGameObjectWithTag ("HealthButton").GetComponent<Text> ();
		txt_numHealth.text = currentNum+"";
	}

	public override void AddItem(){
		currentNum++;
		// Capped at MAX_NUM, so with MAX_NUM 5, adding at 5 stays at 5 but still saves.
		if (currentNum >= MAX_NUM) {
			currentNum =MAX_NUM;
		}
		SaveData (currentNum);
		SetTxtNumHealth (currentNum);

	}
	public override void UseItem(){
		if (currentNum>0 && playerController.currentHealth<playerController.maxHealth) {
			SoundManager.Instance.MakeHealSound ();
			effect.SetActive (true);
			currentNum--;
			playerController.IncreaseHealth();
			SaveData(currentNum);
			SetTxtNumHealth(currentNum);
		} else {
			SoundManager.Instance.MakeClickSound ();
		}


	}
	/// <summary>
	/// Heals without spending stock or checking max health.
	/// </summary>
	public void UseItemBonus(){
		effect.SetActive (true);
		playerController.IncreaseHealth ();
	}

	public override void SaveData(int num){
		DataScript.Instance.SaveItemHealth (num);
	}
	public void SetTxtNumHealth(int health){
		txt_numHealth.text = health+"";
	}
}

/*
 * Runs a seven-day cycle of daily coin rewards stored in PlayerPrefs. Awake seeds any missing keys
 * and compares the saved year, month and day with today. If the saved date is earlier, it re-arms
 * the "dailyReward" flag and highlights the button for the current cycle day. Claiming pays that
 * day's coins and advances the day within 1..7. It then clears the flag and stamps today's date,
 * so the next reward waits for a later calendar day.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyRewardController : MonoBehaviour {
	public static DailyRewardController instance;
	public int currentDayReward;
	public Text receiveCoinText;
	public GameObject receivePanel;
	public GameObject scrollRewardPanel;
	public Button[] dayButtons;
	int maxDayReward =7;
	void Awake(){
		instance = this;
		if (!PlayerPrefs.HasKey ("dailyReward")) {
			PlayerPrefs.SetInt ("dailyReward", 1);
		}
		if (!PlayerPrefs.HasKey ("day")) {
			PlayerPrefs.SetInt ("day", 1);
		}
		if (!PlayerPrefs.HasKey ("month")) {
			PlayerPrefs.SetInt ("month", 1);
		}
		// A default year of 1990 makes CheckDailyReward return true on the very first launch.
		if (!PlayerPrefs.HasKey ("year")) {
			PlayerPrefs.SetInt ("year", 1990);
		}

		if (!PlayerPrefs.HasKey ("currentDayReward")) {
			PlayerPrefs.SetInt ("currentDayReward", 1);
		}

		currentDayReward = PlayerPrefs.GetInt ("currentDayReward");


		if (CheckDailyReward ()) {
			SetDailyReward();
		} 

		SetUpDayButtons ();

	}
	public void UpdateTime(){
		
		SetTime (DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
	
	}
	public bool CanGetReward(){
		int check = PlayerPrefs.GetInt ("dailyReward");
		if (check == 0) {
			return false;
		} else {
			return true;
		}

	}
	public void GetDailyReward(){
		DataScript.Instance.AddRewardCoin (GetDailyRewardCoin(currentDayReward));
		// Wraps within 1..7: day 7 gives (7 % 7) + 1 = 1, and day 3 gives 4.
		currentDayReward = (currentDayReward % maxDayReward) + 1;
		PlayerPrefs.SetInt ("currentDayReward", currentDayReward);
		// Clearing the flag together with UpdateTime means CanGetReward stays false until Awake
		// sees a later date.
		PlayerPrefs.SetInt ("dailyReward", 0);
		PlayerPrefs.Save ();
		UpdateTime ();
	}
	/// <summary>
	/// Returns true only when the stored date is strictly earlier, checking year first, then month,
	/// then day. A lower stored year returns true whatever the month and day are.
	/// </summary>
	public bool CheckDailyReward(){
		int currentYear = DateTime.Now.Year;
		int currentMonth = DateTime.Now.Month;
		int currentDay = DateTime.Now.Day;
		if (GetYear () < currentYear) {
			return true;
		} else {
			if (GetYear () == currentYear) {
				if(GetMonth() < currentMonth){
					return true;
				} else {
					if(GetMonth() == currentMonth){
						if(GetDay()<currentDay){
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	public void SetDailyReward(){
		PlayerPrefs.SetInt ("dailyReward", 1);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Coin amount per cycle day, rising from 100 to 2000. Any day outside 1..7 pays 0.
	/// </summary>
	public int GetDailyRewardCoin(int day){
		switch(day){
		case 1:
			return 100;
		case 2:
			return 300;
		case 3:
			return 500;
		case 4:
			return 800;
		case 5:
			return 1000;
		case 6:
			return 1500;
		case 7:
			return 2000;
		default:
			return 0;
		}
	}
	public int GetDay(){
		return PlayerPrefs.GetInt ("day");
	}	
	public void SetDay(int day){
		PlayerPrefs.SetInt ("day", day);
		PlayerPrefs.Save ();
	}
	public void SetTime(int day,int month,int year){
		SetDay (day);
		SetMonth (month);
		SetYear (year);
	}
	public int GetMonth(){
		return PlayerPrefs.GetInt ("month");
	}
	public void SetMonth(int month){
		PlayerPrefs.SetInt ("month", month);
		PlayerPrefs.Save ();
	}
	public int GetYear(){
		return PlayerPrefs.GetInt ("year");
	}
	public void SetYear(int year){
		PlayerPrefs.SetInt ("year", year);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// numDay is not read. The coin amount is taken before GetDailyReward advances
	/// currentDayReward, so the message shows the amount actually paid.
	/// </summary>
	public void ButtonRewardClick(int numDay){
		SoundManager.Instance.MakeUnlockSound ();
		int coin = GetDailyRewardCoin (currentDayReward);
		receiveCoinText.text = "You've got " + coin + " coins";
		GetDailyReward ();
		receivePanel.SetActive (true);
		scrollRewardPanel.SetActive (false);
	}
	void SetUpDayButtons(){
		// currentDayReward must be 1..7 and dayButtons must hold at least that many entries, or
		// this index throws.
		dayButtons [currentDayReward - 1].interactable = true;
		dayButtons [currentDayReward - 1].GetComponent<Animator> ().enabled = true;
	}

}

/*
 * Runs the rating prompt, the bonus coin reward and the optional reward-video offer on a menu
 * screen. Start reads a persisted "rate" counter from PlayerPrefs to choose which rate UI to show.
 * It also shows the video button once an ad has loaded. The button handlers then write the fixed
 * values 77 or 78 into that counter, grant coins through DataScript, or hand AdmobManager the
 * reward amount and mode before asking it to play the video.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusCoinScript : MonoBehaviour {

    public int rate_reward_coin;
    public int maxNumToRate;
    public GameObject demandPanel;
    public GameObject normalRateButton;
    public GameObject rewardVideoBtn;
    public GameObject rewardVideoPanel;
    public Text rewardText;

    void Start()
    {
        // The key is created and saved at 0 on first launch, so the GetInt below always reads a
        // defined value.
        if (!PlayerPrefs.HasKey("rate"))
        {
            PlayerPrefs.SetInt("rate", 0);
            PlayerPrefs.Save();
        }

        int rate = PlayerPrefs.GetInt("rate");

        // The counter rises by one on each Start while it is at most maxNumToRate. For example,
        // with maxNumToRate 3, launches read 0, 1, 2 and 3 and store 1 to 4, and the normal rate
        // button appears once the stored value reaches 2. A launch that reads maxNumToRate + 1 no
        // longer increments, so later launches stay in the branches below.
        if (rate <= maxNumToRate)
        {
            rate++;

            PlayerPrefs.SetInt("rate", rate);

            if (rate >= 2)
            {
                normalRateButton.SetActive(true);
            }

        }
        // No connection -> activate normal rate, else -> activate demand rate
        else if (rate == maxNumToRate + 1)
        {
            // CheckConnection performs a web request before this branch picks a panel.
            if (GameService.Instance.CheckConnection())
            {
                demandPanel.SetActive(true);
            }
            else
            {
                normalRateButton.SetActive(true);
            }
        }
        else if (rate != 77)
        {
            normalRateButton.SetActive(true);
        }

        // Start new ads
        if (AdmobManager.Instance.HasLoadVideo())
        {
            rewardVideoBtn.SetActive(true);
            Time.timeScale = 1;
        }
    }

    public void GetBonusCoinButtonClick()
    {
        SoundManager.Instance.MakeClickSound();
        demandPanel.SetActive(true);
    }

    public void RateButtonClick()
    {
        SoundManager.Instance.MakeClickSound();
        // Stores 77, the value that Start's last branch checks to keep the rate button hidden.
        PlayerPrefs.SetInt("rate", 77);
        PlayerPrefs.Save();
        demandPanel.SetActive(false);
        // The store page is built from the package name held by AdmobManager.
        string url = "https://play.google.com/store/apps/details?id=" + AdmobManager.Instance.appPackage;
        Application.OpenURL(url);
    }

    public void NoRate()
    {
        demandPanel.SetActive(false);
        // Stores 78, which Start's last branch treats like any other value, so the normal rate
        // button is shown.
        PlayerPrefs.SetInt("rate", 78);
        PlayerPrefs.Save();
    }

    // For test ads only
    public void GetTestCoin()
    {
        DataScript.Instance.AddRewardCoin(5000);
    }

    public void OKButonClick()
    {
        SoundManager.Instance.MakeUnlockSound();
        DataScript.Instance.AddRewardCoin(rate_reward_coin);
        demandPanel.SetActive(false);
    }

    public void RewardVideoBtnClick()
    {
        rewardVideoPanel.SetActive(true);
        rewardVideoBtn.SetActive(false);
        // Integer Random.Range excludes its upper bound, so the offer is 50 to 99 coins. The same
        // value is shown in the text and stored on AdmobManager as the reward.
        int value = Random.Range(50, 100);
        rewardText.text = "Watch a short video to get " + value + " coin?";
        AdmobManager.Instance.rewardValue = value;
    }

    public void ClickYes()
    {
        rewardVideoPanel.SetActive(false);
        // The add-coin mode is set before the video is requested, alongside the rewardValue stored
        // by RewardVideoBtnClick.
        AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_ADDCOIN;
        AdmobManager.Instance.ShowRewardVideo();
    }

    public void ClickNo()
    {
        rewardVideoPanel.SetActive(false);
    }
}

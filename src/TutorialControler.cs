/*
 * Drives a scripted tutorial in which the player may only tap the side of the screen that the
 * current step allows. A tap on the allowed half calls into PlayerController, hides the pointing
 * hand, advances the tutorial text and sets canClick to false. Later taps are ignored until
 * ChangeSide sets canClick back to true. NextStep reveals the next enemy after a one-second delay,
 * ShowFinishPanel shows the end panel two seconds later, and Ready and PlayAgain reload scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialControler : MonoBehaviour {
    /// <summary>
    /// Set in Awake and read by other scripts, so only one tutorial object should exist per scene.
    /// </summary>
    public static TutorialControler instance;
    public GameObject[] enemies;
    public int maxStep = 5;
    public bool canClick = false;
    public bool isRight = true;
    public int currentStep = 0;
    public Skill2Button skillBtnRight;
    public Text tutorialText;
    public string[] tutorialtxtString;
    int currentTextId = 0;
    public GameObject finishPanel;
    public Transform tutorialHandPointRight;
    public Transform tutorialHandPointLeft;
    public GameObject tutorialHand;
    // Use this for initialization
    void Awake() {
        instance = this;
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0) && canClick) {
            // Taps in the bottom fifth of the screen are ignored. The division is integer, so a
            // 1920-pixel-high screen gives a cutoff of 384.
            if (Input.mousePosition.y > Screen.height / 5)
            {
                // The tap must land on the half that isRight points to. A tap at exactly
                // Screen.width / 2 matches neither branch.
                if (Input.mousePosition.x > Screen.width / 2 && isRight)
                {
                    ClickRight();
                    ChangeTutorialText();
                }
                else if (Input.mousePosition.x < Screen.width / 2 && !isRight)
                {
                    ClickLeft();
                    ChangeTutorialText();
                }
            }
        }
        // Called every frame, so the banner stays hidden for as long as the tutorial runs.
        AdmobManager.Instance.HideBanner();
    }
    /// <summary>
    /// Hides the button's overlay and makes it usable at once, bypassing its cooldown countdown.
    /// </summary>
    public void EnableSKillBtn() {
        skillBtnRight.foreGround.gameObject.SetActive(false);
        skillBtnRight.canUseSkill = true;
    }
    public void ClickRight() {
        // Flipping the side here means the next accepted tap must be on the other half of the
        // screen.
        isRight=!isRight;
        PlayerController.Instance.MoveRightInTutorial();
        // Blocks further taps until ChangeSide is called.
        canClick = false;
        HideHand();
    }
    public void ClickLeft() {
        isRight = !isRight;
        PlayerController.Instance.MoveLeftInTutorial();
        canClick = false;
        HideHand();
    }
    public void ShowFinishPanel() {
        tutorialText.text = "Finish Tutorial!";
        // Started by name, so StopCoroutine("ThreadFinish") can cancel it.
        StartCoroutine("ThreadFinish");
    }
    IEnumerator ThreadFinish() {
        yield return new WaitForSeconds(2);
        tutorialText.gameObject.SetActive(false);
        finishPanel.SetActive(true);
        AdmobManager.Instance.ShowFullBanner();

    }
    public void NextStep() {
        StartCoroutine("AutoNextStep");
    }
    IEnumerator AutoNextStep() {
        yield return new WaitForSeconds(1f);
        // With maxStep 5, steps 1 to 4 activate enemies[1] to enemies[4]. Reaching step 5
        // activates nothing, so enemies needs at least maxStep entries.
        currentStep++;
        if (currentStep < maxStep)
        {
            enemies[currentStep].SetActive(true);
        }
    }

    public void ShowHand() {
        // Puts the hand over the side that the next accepted tap must use.
        if (isRight)
        {
            tutorialHand.transform.position = tutorialHandPointRight.position;
        }else
        {
            tutorialHand.transform.position = tutorialHandPointLeft.position;
        }
        tutorialHand.SetActive(true);
    }
    public void HideHand() {
        tutorialHand.SetActive(false);
    }

    public void ChangeSide() {
        canClick = true;
    }
    public void ChangeTutorialText() {
        // Increments before indexing, so the first call shows entry 1. The array needs an entry
        // for every index that is reached.
        currentTextId++;
        tutorialText.text = tutorialtxtString[currentTextId];
    }
    public void Ready() {
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
    }
    public void PlayAgain() {
        // Reloads the current scene, which resets all of the tutorial's state.
        Application.LoadLevel(Application.loadedLevel);
    }
}

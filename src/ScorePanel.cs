/*
 * Exposes the most recently awakened panel through a static field and writes a score into its text
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScorePanel : MonoBehaviour {
	public static ScorePanel instance;
    public Text scoreTxt;

    public ScorePanel(){

	}
    void Awake()
    {
        instance = this;
    }

    public void SetScore(int score)
    {
        scoreTxt.text = score.ToString() + string.Empty;
    }
}

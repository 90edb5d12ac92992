/*
 * Plays a click and loads the scene whose build index is tutorialSenceNumber.
 */
using UnityEngine;

public class TutorialButton : MonoBehaviour {
	public GameObject tutorialPanel;
	public int tutorialSenceNumber;

	public void ShowTutorial(){
		
		SoundManager.Instance.MakeClickSound ();
		Application.LoadLevel (tutorialSenceNumber);

	}
}

/*
 * Button handlers that each play the click sound and then open another game's store page with
 * Application.OpenURL.
 */
using UnityEngine;

public class AdvertiseOtherGameScript : MonoBehaviour {

	public void DownloadSaiyanGame()
    {
        SoundManager.Instance.MakeClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elbetor.animewar");
    }

    public void DownloadNarutoGame()
    {
        SoundManager.Instance.MakeClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elbetor.battleofninja");
    }
    
}

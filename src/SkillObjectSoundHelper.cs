/*
 * Forwards a request for the sword sound to SoundManager.
 */
using UnityEngine;

public class SkillObjectSoundHelper : MonoBehaviour
{

    public void MakeSwordSound1() {
        SoundManager.Instance.MakeSwordSound();
    }

}

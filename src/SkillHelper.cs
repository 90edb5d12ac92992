/*
 * Helpers for skills: place and show existing objects, or spawn copies, at matching transforms,
 * and slow or restore Time.timeScale.
 */
using UnityEngine;

public class SkillHelper : MonoBehaviour
{
    public GameObject[] objects;
    public Transform[] transforms;

    /// <summary>
    /// objects[i] and transforms[i] are paired by index; the object is moved and enabled rather
    /// than created.
    /// </summary>
    public void SumonObject(int i) {
        objects[i].transform.position = transforms[i].position;
        objects[i].transform.rotation = transforms[i].rotation;
        objects[i].SetActive(true);
    }

    public void SumonDestroyableObject(int i) {
        Instantiate(objects[i], transforms[i].position, transforms[i].rotation);
    }

    public void SetBatTu() {
	}

    public void SetBinhThuong() {
    }

    public void SlowTimeScale() {
        // This Animator switches to unscaled time, so it keeps full speed while the game runs at
        // 0.2.
        Time.timeScale = 0.2f;
        GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
    }

    public void NormalTimeScale() {
        Time.timeScale = 1.0f;
    }

    public void SlowdownWhenUseSkill() {
        Time.timeScale = 0.5f;
        GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
    }

    public void NormalWhenUseSkill() {
        Time.timeScale = 1.0f;
    }
}

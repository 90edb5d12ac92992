/*
 * Counts down the length of a transformation once per speed seconds while its GameObject is
 * active. When the count reaches zero the object deactivates itself, and OnDisable ends the
 * transformation, restarts the center button's cooldown and hides the aura.
 */
using UnityEngine;
using UnityEngine.UI;

public class Counter : MonoBehaviour {
    public Text time;
    public int duration;
    public int currentTime;
    public FastMovePlayerControler fastMovePlayerControler;
    public KaioKen kaioken;
    public float speed=1;
    // Use this for initialization
    void OnEnable() {
        time.gameObject.SetActive(true);
        currentTime = duration;
        time.text = currentTime + "";
        // With a delay of 0, the first tick runs at once: duration 10 shows "10" and then "9"
        // straight away. It reaches 0 after 9 × speed seconds.
        InvokeRepeating("CountTime", 0, speed);
    }
    void OnDisable()
    {
        // OnDisable also runs when the object is disabled from outside, so any disable ends the
        // transformation.
        CancelInvoke();
        // Unity's null check also covers a Text already destroyed during scene teardown.
        if (time != null)
        {
            time.gameObject.SetActive(false);
        }
        fastMovePlayerControler.FinishTransform();
        SkillCenterButton.instance.Refresh();
        kaioken.saura.SetActive(false);
    }
    public void CountTime() {
        currentTime--;
        time.text = currentTime + "";
        // Exact match on 0, so duration must be at least 1 for the countdown to end.
        if (currentTime == 0)
        {
            time.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}

/*
 * Counts down a transformation once per speed seconds and shows the number. On reaching zero it
 * keeps showing 0 while the player is still using a skill, then deactivates itself. OnDisable ends
 * the transformation.
 */
using UnityEngine;
using UnityEngine.UI;

public class CounterSSj : MonoBehaviour {
    public Text time;
    public int duration;
    public int currentTime;
    public TransformSkillCenter transformSkillCenterScript;
    public float speed = 1;
    void OnEnable()
    {
        time.gameObject.SetActive(true);
        currentTime = duration;
        time.text = currentTime + "";
        // The first tick runs immediately, so duration 5 moves from "5" to "4" at once.
        InvokeRepeating("CountTime", 0, speed);
    }
    void OnDisable()
    {
        CancelInvoke();
        if (time != null)
        {
            time.gameObject.SetActive(false);
        }
        // Runs on every disable, whether from the countdown or from outside.
        transformSkillCenterScript.FinishTransform();
    }
    public void CountTime()
    {
        currentTime--;
        time.text = currentTime + "";
        // Clamped at 0. With duration 0 or below, the first tick also lands here.
        if (currentTime <= 0){
            currentTime = 0;
            time.text = currentTime + "";
            // While a skill is in use, later ticks keep showing 0, and the counter closes on the
            // first tick after the skill ends.
            if (!PlayerController.Instance.isUsingSkill)
            {
                time.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
            
        }
    }
}

/*
 * Makes an object bob up and down at floatSpeed units per second, reversing direction every
 * timeFloat seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FloatingScriptC : MonoBehaviour
{
    public bool floatUp;
    public float floatSpeed;
    public float timeFloat;
    public bool checkCallSwitchDirection;


    // Update is called once per frame
    void Update()
    {
        // checkCallSwitchDirection keeps a single SwitchFloatDirection pending. Once that
        // coroutine flips floatUp and clears the flag, the next frame schedules another, so with
        // timeFloat 0.5 the direction changes about every half second.
        if(this.floatUp)
        {
            if (!this.checkCallSwitchDirection)
            {
                StartCoroutine(this.SwitchFloatDirection());
                this.checkCallSwitchDirection = true;
            }
            
            this.FloatUp();
        }
        else
        {
            if (!this.checkCallSwitchDirection)
            {
                StartCoroutine(this.SwitchFloatDirection());
                this.checkCallSwitchDirection = true;
            }
            this.FloatDown();
        }
    }


    public void FloatUp()
    {

        var position = (Vector2)transform.position;

        position.y += this.floatSpeed * Time.deltaTime;
        transform.position = position;
    }

    public void FloatDown()
    {
        var position = (Vector2)transform.position;

        position.y -= this.floatSpeed * Time.deltaTime;
        transform.position = position;

    }

    /// <summary>
    /// Waits the full half-period before flipping, so a change to timeFloat takes effect from the
    /// next scheduled flip.
    /// </summary>
    private IEnumerator SwitchFloatDirection()
    {
        yield return new WaitForSeconds(timeFloat);
        Debug.Log("Switch");
        this.floatUp = !this.floatUp;
        this.checkCallSwitchDirection = false;
    }
}

/*
 * A spawned bomb that flies forward briefly, stops, then explodes. Start picks its facing, a
 * random tilt and a random flight time, then starts AutoStopThread. That routine halts movement
 * and plays Idle, then later plays Explosion with a sound. Its trigger callbacks kill enemies only
 * once hasExplosion is true, and Remove destroys the bomb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniBomb : MonoBehaviour
{
    public  float moveSpeed;
    public  bool hasStop = false;
    public  float timeMove;
    public  float timeExplosion;
    public  bool hasExplosion = false;
    public float scaleTime = 5;
    void Start()
    {
        int direction;
        // This reads the y component of the rotation quaternion, not an angle; any nonzero value
        // selects 180.
        if (transform.rotation.y == 0)
        {
            direction = 0;
        }
        else
        {
            direction = 180;
        }
        timeMove = Random.Range(0.05f, 0.25f);
        // The integer overload excludes its upper bound, so the z tilt is a whole number from -15
        // to 39 degrees.
        int random = Random.Range(-15, 40);
        transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.x, direction, random));
        StartCoroutine(AutoStopThread());
    }
    void Update()
    {
        if (!hasStop)
        {
            // Speed is multiplied by scaleTime while the waits are divided by it, so the distance
            // stays moveSpeed times timeMove. With moveSpeed 2, scaleTime 5 and timeMove 0.2, the
            // bomb moves at 10 units per second for 0.04 seconds, covering 0.4 units.
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime * scaleTime, 0));
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
       if(!hasExplosion) {
           return;
       }
       if(other.tag=="Enemy"){
           other.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
           SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
       }
    }
    /// <summary>
    /// Stay repeats the enter logic, so enemies already inside the trigger when hasExplosion turns
    /// true are also killed.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other) {
        if(!hasExplosion) {
           return;
       }
       if(other.tag=="Enemy"){
           other.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
           SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
       }
    }

    IEnumerator AutoStopThread()
    {
        yield return new WaitForSeconds(timeMove / scaleTime);
        hasStop = true;
        GetComponent<Animator>().Play("Idle");
        // This second wait is also divided by scaleTime, so with timeExplosion 1 and scaleTime 5
        // the explosion starts 0.2 seconds after the bomb stops.
        yield return new WaitForSeconds(timeExplosion / scaleTime);
        GetComponent<Animator>().Play("Explosion");
        SoundManager.Instance.MakeExplosionSound();
    }

    public void Remove()
    {
        Destroy(gameObject);
    }

}

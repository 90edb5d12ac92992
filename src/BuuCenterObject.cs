/*
 * Deactivates its GameObject time seconds after each enable, so every re-enable starts a fresh
 * timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuuCenterObject : MonoBehaviour
{
    public float time;

    void OnEnable() {
        StartCoroutine("AutoStop");
    }

    IEnumerator AutoStop() {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}

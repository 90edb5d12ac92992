/*
 * Restores the stored original scale whenever the object is disabled.
 */
using UnityEngine;

public class DummyObject : MonoBehaviour {

	public float origionalScaleX, origionalScaleY;

    private void OnDisable()
    {
        transform.localScale = new Vector2(origionalScaleX, origionalScaleY);
    }
}

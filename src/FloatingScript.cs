/*
 * Bobs the object vertically: every frame, Update starts a coroutine that moves it up or down by
 * 0.4 times the frame's deltaTime, and each coroutine flips the floatup flag one second later,
 * which reverses the direction.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FloatingScript : MonoBehaviour {

	public System.Object floatup;

	public virtual void Start () { floatup = false; }
	
    public virtual void Update()
    {
        // ToBool reads the untyped floatup value; Start sets it false, so the first second of
        // frames moves the object down.
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(floatup)) StartCoroutine_Auto(floatingup()); else if (!Boo.Lang.Runtime.RuntimeServices.ToBool(floatup)) StartCoroutine_Auto(floatingdown());
    }
	
    public virtual IEnumerator floatingup()
    {
        Vector3 position = transform.position;
        position.y = transform.position.y + 0.4f * Time.deltaTime;
        transform.position = position;
        yield return new WaitForSeconds(1f);
        floatup = false;
    }
	
    public virtual IEnumerator floatingdown()
    {
        Vector3 position = transform.position;
        position.y = transform.position.y - 0.4f * Time.deltaTime;
        transform.position = position;
        yield return new WaitForSeconds(1f);
        floatup = true;
    }
	
    public virtual void Main() { }
}

/*
 * Deactivates its own GameObject and resets its local scale to one, undoing any scaling done while
 * shown.
 */
using UnityEngine;

public class MissAnimationScript : MonoBehaviour {

	public MissAnimationScript(){

	}

    void OnEnable()
    {
    
    }

    void OnDisable()
    {
        
    }

    public void Disable()
    {
        gameObject.SetActive(false);
        //change back to original size
        gameObject.transform.localScale = new Vector2(1, 1);
    }
}

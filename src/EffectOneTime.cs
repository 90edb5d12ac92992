/*
 * Lets other code deactivate this GameObject through Hide.
 */
using UnityEngine;

public class EffectOneTime : MonoBehaviour
{
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}

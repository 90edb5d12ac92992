/*
 * Provides 2D raycast helpers in the scene: one draws a debug ray, and the other returns every hit
 * along a ray.
 */
using UnityEngine;

public class DetectorCollision : MonoBehaviour
{

	private RaycastHit2D[] hits;
	public static DetectorCollision Instance;
	void Awake()
	{
		Instance = this;
	}

	//draw check ray
	public void DrawRay(Vector2 rayOrigion, Vector2 rayDirection, float length)
	{
		Debug.DrawRay(rayOrigion, rayDirection * length, Color.red);
	}

	public RaycastHit2D[] DetectedCollision(Vector2 origion, Vector2 direction, float rayLength)
	{
		return Physics2D.RaycastAll(origion, direction, rayLength);
	}
}

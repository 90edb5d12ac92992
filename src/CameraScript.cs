using UnityEngine;

public class CameraScript : MonoBehaviour
{

	private Vector3 position;
	private Quaternion rotation;

	private Transform playerTransform;

	void Start()
	{
		position = transform.position;

		playerTransform = PlayerController.Instance.transform;
	}

	void LateUpdate()
	{
		//along with player along X-axis. Y-axis and Z-axis will not be changed.
		transform.position = new Vector3(playerTransform.position.x, position.y, position.z);
	}
}

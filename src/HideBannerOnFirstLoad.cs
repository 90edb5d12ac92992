using UnityEngine;

public class HideBannerOnFirstLoad : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}

}

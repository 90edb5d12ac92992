using UnityEngine;

public class HideShowObject : MonoBehaviour
{
	
	//hide object
	public  void Hide()
	{
		gameObject.SetActive(false);
	}
	
	//show object
	public  void Show()
	{
		gameObject.SetActive(true);
	}
}

using UnityEngine;
using UnityEngine.UI;

public class ItemInShopScript : MonoBehaviour {
	public Text numItem;
	// Use this for initialization
	void Start () {
		numItem.text = DataScript.item + "";
	}
	
	// Update is called once per frame
	void Update () {
		numItem.text = DataScript.item + "";
	}
}

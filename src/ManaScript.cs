using UnityEngine;
using UnityEngine.UI;

public class ManaScript : MonoBehaviour {
public Text numMana ;
// Use this for initialization
void Start () {
	numMana.text = DataScript.Instance.GetNumItemMana()+"";

}
// Update is called once per frame
void Update () {
	numMana.text = DataScript.Instance.GetNumItemMana()+"";

}
}

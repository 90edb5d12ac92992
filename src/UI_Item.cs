/*
 * Shows DataScript.item on a label at start and whenever UpdateItem is called. Awake stores the
 * latest instance in the static field.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Item : MonoBehaviour {

    public static UI_Item instance;
    public Text txt_numItem;

    void Awake()
    {
        instance = this;

    }

    // Use this for initialization
    void Start () {
        txt_numItem.text = "" + DataScript.item;
    }

    public void UpdateItem()
    {
        txt_numItem.text = "" + DataScript.item;
    }
}

/*
 * Shows GameController's current coin count on a label that starts at "0" and changes only when
 * UpdateCoin is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Coin : MonoBehaviour {

    public static UI_Coin instance;
    public Text txt_numCoin;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        txt_numCoin.text = "0";

    }

    public void UpdateCoin()
    {
        txt_numCoin.text = "" + GameController.Instance.currentCoin;
    }
}

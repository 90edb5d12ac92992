/*
 * Copies the static DataScript.coin count into a text label at start and then every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinScript : MonoBehaviour {

    public Text numCoin;

    void Start()
    {
        numCoin.text = "" + DataScript.coin;
    }

    void Update()
    {
        numCoin.text = "" + DataScript.coin;
    }
}

/*
 * Component whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class ThrowScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

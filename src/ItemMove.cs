/*
 * Floats an item effect upward. Start schedules the object's destruction after 0.3 seconds and
 * sets a target 2 units above it. Update then moves toward that target at speed units per second.
 */
using UnityEngine;

public class ItemMove : MonoBehaviour {

    public float moveSpeed;
    private GameObject gameController;

    public float speed;
    private Vector3 targetPoin;

    // Use this for initialization
    void Start () {
        Destroy(gameObject, 0.3f);
        targetPoin = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);
    }

    // Update is called once per frame
    void Update () {
        transform.position = Vector3.MoveTowards(transform.position, targetPoin, Time.deltaTime * speed);
    }
}

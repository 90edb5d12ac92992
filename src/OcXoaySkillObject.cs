/*
 * Extends a chain of parts one after another along world x, and deactivates itself once all size
 * parts are moving. The moving parts are the last currentLength entries of part, from part[size -
 * currentLength] to part[size - 1]. Example with size 10: moving starts with part[9] and part[8],
 * and part[7] joins once part[8] is more than widthOfPart (0.22) to its right. The array must hold
 * at least size entries.
 */
using UnityEngine;

public class OcXoaySkillObject : MonoBehaviour
{
    public float widthOfPart = 0.22f;
    public GameObject[] part;

    int currentLength = 2;
    public int size = 10;
    public float speed = 1f;

    void FixedUpdate()
    {
        // At currentLength == size every part is moving, so the object switches itself off instead
        // of reading part[-1] in the check below.
        if (currentLength == size)
        {
            gameObject.SetActive(false);
            return;
        }
        for (var i = 1; i <= currentLength; i++)
        {
            Vector2 partPosition = part[size - i].transform.position;
            partPosition.x += speed * Time.deltaTime;
            part[ size - i].transform.position = partPosition;
        }
        if (part[size - currentLength].transform.position.x > part[size - currentLength - 1].transform.position.x + widthOfPart)
        {
            currentLength++;
        }
    }
}

/*
 * Places the preplaced snake at pointLeft or pointRight by the player's facing and activates it.
 * It is turned 180 degrees about y for left and set to zero rotation otherwise. MakeFireSound
 * plays the fire sound from animation.
 */
using UnityEngine;

public class SumonSnake : Skill2
{
    public string name;
    public GameObject snake;
    public Transform pointLeft;
    public Transform pointRight;
    public void MakeFireSound()
    {
        SoundManager.Instance.MakeFireSound();
    }
    public void GenSnake()
    {
        if(PlayerController.Instance.currentDirection == "left")
        {
            snake.transform.position = pointLeft.position;
            snake.transform.rotation = Quaternion.Euler(0,180,0);
        }
        else
        {
            snake.transform.position = pointRight.position;
            snake.transform.rotation = Quaternion.Euler(0,0,0);
        }
        snake.SetActive(true);
    }
}

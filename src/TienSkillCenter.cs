/*
 * Runs a skill with a looping phase: ChangeToLoop plays Skill3_Loop and starts FinishSkill, which
 * after skillTime plays Skill3End and clears isLooping. While isLooping is set by SetIsLooping,
 * taps only turn the player, using the same screen areas as the player's own tap input. Fly and
 * FlyBack lift this object by deltaYFly and bring it back, with HideText and FlyBack hiding and
 * showing the score text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TienSkillCenter : SkillCenter
{
    public float deltaYFly;
    public float skillTime;       //thời gian mỗi skill
    public bool isLooping;
    public Text txtScore;

    void Update() {
        if (isLooping) {
            if (Input.GetMouseButtonDown(0)) {
                if (Input.mousePosition.y > Screen.height / 5 && GameStateManager.Instance().gameState != GameState.Paused) {
                    if (Input.mousePosition.x > Screen.width / 2) {
                        //Right
                        TurnRight();
                    }
                    if (Input.mousePosition.x < Screen.width / 2) {
                        //left
                        TurnLeft();
                    }
                }
            }
        }
    }

    public void HideText() {
        txtScore.enabled = false;
    }

    public void SetIsLooping() {
        isLooping = true;
    }

    public void ChangeToLoop() {
        animator.Play("Skill3_Loop");
        StartCoroutine(FinishSkill());
    }

    IEnumerator FinishSkill() {
        yield return new WaitForSeconds(skillTime);
        animator.Play("Skill3End");
        isLooping = false;
    }

    public void TurnRight() {
        PlayerController.Instance.ChangeDirection("right");
    }

    public void TurnLeft() {
        PlayerController.Instance.ChangeDirection("left");
    }

    /// <summary>
    /// Fly and FlyBack each move by exactly deltaYFly, so one of each returns the object to its
    /// starting height.
    /// </summary>
    public void Fly() {
        Vector2 target = transform.position;
        target.y += deltaYFly;
        transform.position = target;
    }

    public void FlyBack() {
        Vector2 target = transform.position;
        target.y -= deltaYFly;
        transform.position = target;
        txtScore.enabled = true;
    }
}

/*
 * Runs a tutorial enemy each frame: it moves it sideways and up or down, and casts a ray ahead of
 * it to find the player. On first contact with the player it stops the enemy and tells
 * TutorialControler to change the text and show the hand, or to enable the skill button for the
 * last enemy. After the enemy dies it asks TutorialControler for the next step, or for the finish
 * panel for the last enemy. The flags hasStop and hasCallNextState make each of those tutorial
 * calls happen once per enemy.
 */
using UnityEngine;

public class EnemyInTutorial : EnemyScript
{
    /// <summary>
    /// Set the first time the ray finds the player, so the tutorial reaction below fires once, not
    /// every frame the player stays in range.
    /// </summary>
    public bool hasStop;
    /// <summary>
    /// Chooses between the two endings: a normal enemy advances the tutorial, the last one enables
    /// the skill button and later shows the finish panel.
    /// </summary>
    public bool isLastEnemy;
    /// <summary>
    /// Latches after the death branch runs, so NextStep or ShowFinishPanel is called exactly once
    /// even though isDie stays true.
    /// </summary>
    public bool hasCallNextState;

	void Update ()
	{
		detector.DrawRay(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);

		Vector2 position = transform.position;

		// Horizontal motion stops while attacking, after death, or once isRunning is cleared by
		// the player-contact branch below.
		if(isRunning && !isAttacking && !isDie) {
			position.x += moveSpeed * GetIntDirection() * Time.deltaTime;
		}

		// Both branches start the inherited SwitchFloatDirection coroutine only while
		// checkCallSwitchDirection is false, then set it so the coroutine is not started again
		// every frame; only the sign of the vertical step differs.
		if(floatUp){
            if (!checkCallSwitchDirection)
            {
                StartCoroutine(SwitchFloatDirection());
                checkCallSwitchDirection = true;
            }
            position.y += floatSpeed * Time.deltaTime;
		}
        else{
            if (!checkCallSwitchDirection)
            {
                StartCoroutine(SwitchFloatDirection());
                checkCallSwitchDirection = true;
            }
			position.y -= floatSpeed * Time.deltaTime;
		}


		transform.position = position;

        // The ray starts at the centre of boundOfObject and points the way currentDirection faces,
        // reaching attackLength.
        hits = detector.DetectedCollision(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);

        checkNearPlayer = false;
        // Contact is only checked when the detector returns two or more hits; a single hit is
        // ignored.
        if (hits.Length > 1)
        {
            foreach (RaycastHit2D target_i in hits)
            {
                if (target_i.collider.tag == "Player" && !hasStop)
                {
                    TutorialControler.instance.ChangeTutorialText();
                    hasStop = true;
                    isRunning = false;
                    
                    if (!isLastEnemy)
                    {
                        TutorialControler.instance.canClick = true;
                        TutorialControler.instance.ShowHand();
                    }
                    else
                    {
                        TutorialControler.instance.EnableSKillBtn();
                    }
                    break;
                }
            }
        }

        if (isDie && !hasCallNextState)
        {
            if (!isLastEnemy)
            {
                TutorialControler.instance.NextStep();
            }
            else
            {
                TutorialControler.instance.ShowFinishPanel();
            }
            hasCallNextState = true;
        }

	}
}

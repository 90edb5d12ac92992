/*
 * Runs a dash skill in stages called in order. StartKibaSkill1 makes the player immune to hits.
 * StartMove2 starts moving this object forward each frame, turning on taps and killing enemies on
 * the facing ray or on contact. FinishMove2 stops the movement and makes the player hittable
 * again. FinishDoubleHead schedules that finish after skillTime and then plays Skill2End. Immunity
 * is set on the playerController field, so that field must be assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KibaSkill1 : Skill1
{
    public string name;
    public bool isSkillMoving = false;
    public float skillMoveSpeed;
    protected RaycastHit2D[] hits;
    DetectorCollision detector;
    public float skillAttackLength;
    public float skillTime;
    public PlayerController playerController;

    private void Awake()
    {
        base.Awake();
        detector = GetComponent<DetectorCollision>();
    }

    void Update()
    {
        if (isSkillMoving)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.y > (Screen.height / 5) && GameStateManager.Instance().gameState != GameState.Paused)
                {
                    if (Input.mousePosition.x > (Screen.width / 2))
                    {
                         TurnRight();
                    }
                    if (Input.mousePosition.x < (Screen.width / 2))
                    {
                        TurnLeft();
                    }
                }
            }
            // Translate uses local space by default, so the object moves along its own x axis at
            // skillMoveSpeed units per second. At speed 4 and 60 frames per second, that is about
            // 0.067 units per frame.
            transform.Translate(new Vector2(skillMoveSpeed * Time.deltaTime,0));
            // The ray direction follows the player's facing on the shared instance, not this
            // object's rotation.
            hits = detector.DetectedCollision(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, skillAttackLength);
            // Enemies are handled only when two or more hits come back.
            if (hits.Length > 1)
            {
                foreach (RaycastHit2D hit in hits)
                {
                    if (hit.collider.tag == "Enemy")
                    {
                       SoundManager.Instance.MakeRandomHitSound();
			           SpecialEffectsHelper.Instance.GenSwordSkillEffect(hit.collider.gameObject);
                        hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
                    }
                }
            }
        }
    }
    public void StartKibaSkill1()
    {
        playerController.canGetHit = false;
    }
    public void StartMove2()
    {
        isSkillMoving = true;
    }
    public void FinishMove2()
    {
        isSkillMoving = false;
        playerController.canGetHit = true;
    }
    /// <summary>
    /// Contact kills count only while moving. Such enemies get the plain Die, not the skill death
    /// used for ray hits.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if(!isSkillMoving){
            return;
        }
        if(other.gameObject.tag=="Enemy"){
            other.gameObject.GetComponent<AbstractEnemyScript>().Die();
        }
    }
    public void FinishDoubleHead()
    {
        StartCoroutine(ChangeToFinish(skillTime));
    }
    /// <summary>
    /// FinishMove2 runs before Skill2End plays, so movement and immunity end as the end animation
    /// starts.
    /// </summary>
    public IEnumerator ChangeToFinish(float time)
    {
        yield return new WaitForSeconds(time);
        FinishMove2();
        animator.Play("Skill2End");
    }

}

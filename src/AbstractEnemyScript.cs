/*
 * Shared base for enemies: Awake caches the sibling Rigidbody2D, Animator and DetectorCollision
 * for subclasses, and the virtual Die overloads are hit hooks that subclasses override.
 */
using UnityEngine;

public class AbstractEnemyScript : MonoBehaviour
{
    protected Rigidbody2D rig2D;
    
    protected Animator animator;

    protected RaycastHit2D[] hits;

    protected DetectorCollision detector;

    public float time_remove = 1f;

    protected void Awake()
    {
        rig2D = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        detector = GetComponent<DetectorCollision>();
    }

    public virtual void Die(float xForce, float yForce)
    {
        SpecialEffectsHelper.Instance.GenRandomEffect(gameObject);
    }

    public virtual void Die()
    {
        
    }

    public virtual void Die(int damage)
    {

    }

    public virtual void DieBySkill()
    {

    }

    public void RealDie()
    {
        // Reports the kill to the spawner and adds score; Boss calls this when its health reaches
        // zero.
        Spawner.instance.KillEnemy();
        DataScript.Instance.AddScore();
    }

    public virtual void Remove()
    {
        // Destruction is deferred by time_remove seconds, 1 by default.
        Destroy(gameObject, time_remove);
    }

    public void MulSpeed(float ratio)
    {

    }
}

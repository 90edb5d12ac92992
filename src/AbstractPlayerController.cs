/*
 * Base class for fighters that caches the Animator, Rigidbody2D and DetectorCollision, cycles
 * through numbered attack animations, and faces the sprite left or right by rotating it about the
 * Y axis. Subclasses supply the death behaviour through the two empty Die overloads.
 */
using UnityEngine;

public class AbstractPlayerController : MonoBehaviour {
    protected Animator animator;
    protected Rigidbody2D rig2D;
    public float moveSpeed;
    public float distanceMove;
    public float attackLength;
    public int maxTypeAttack;
    public int currentTypeAttack;
    /// <summary>
    /// Declared for subclasses; this class never reads or writes it.
    /// </summary>
    protected RaycastHit2D[] hits;
    protected DetectorCollision detector;
    public float deltaXMoveAfterAtk;
    public bool isInSuperState=false;
    public string currentDirection = "right";
    /// <summary>
    /// Components are cached here, so subclasses that use animator or rig2D rely on this running
    /// first.
    /// </summary>
    protected void Awake() {
        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        currentTypeAttack = 1;
        detector = GetComponent<DetectorCollision>();
    }
	// Use this for initialization
	protected void Start () {
	
	}
	
	// Update is called once per frame
	protected void Update () {
	
	}
    public void Attack() {
        if (!isInSuperState) {
            // Animation state names are built from the counter, for example "Attack2", or
            // "Attack2Super" while in the super state.
            animator.Play("Attack" + currentTypeAttack);
        }else
        {
            animator.Play("Attack" + currentTypeAttack + "Super");
        }
        // Cycles 1..maxTypeAttack: with a maximum of 3 it plays Attack1, Attack2, Attack3, then
        // Attack1 again. A maximum below 1 makes every call play Attack1.
        currentTypeAttack++;
        if (currentTypeAttack > maxTypeAttack) {
            currentTypeAttack = 1;
        }    
    }
    public virtual void Die(string directionOfAttack, float xForce, float yForce) {
        
    }
    public virtual void Die(string directionOfAttack)
    {

    }
    /// <summary>
    /// Only "right" (0°) and "left" (180° about Y) change the rotation. Any other string is still
    /// stored in currentDirection.
    /// </summary>
    public virtual void ChangeDirection(string direction) {
        if (currentDirection == direction) {
            return;
        }
        if (direction == "right") {
            transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
        }
        if (direction == "left") {
            transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
        }
        currentDirection = direction;
    }
}

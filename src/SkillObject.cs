/*
 * A projectile that moves along its local x axis at moveSpeed per second and kills enemies
 * entering its trigger with the skill death. It destroys itself once no camera can see it.
 */
using UnityEngine;

public class SkillObject : MonoBehaviour
{
    public string direction;
    public float moveSpeed;
    void Update()
    {
        transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
    }
    public void SetDirection(string direction){
       this.direction=direction;
   }
   private void OnTriggerEnter2D(Collider2D other)
   {
       if(other.tag=="Enemy"){
             SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
            other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
            SoundManager.Instance.MakeRandomHitSound();  
       }
   }
   /// <summary>
   /// OnBecameInvisible needs a renderer on this object. The object is destroyed the first time it
   /// leaves every camera's view.
   /// </summary>
   private void OnBecameInvisible() {
       Destroy(gameObject);
   }
}

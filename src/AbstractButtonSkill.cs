/*
 * Base for buttons with cooldowns: it holds the remaining and full cooldown times in seconds, and
 * subclasses override Refresh and BuffMana.
 */
using UnityEngine;

public class AbstractButtonSkill : MonoBehaviour {
    public float coolTime= 0.0f;
    public float coolTimeMax = 2.0f;


    public virtual void Refresh() {

    }
    public virtual void BuffMana() {
       

    }
}

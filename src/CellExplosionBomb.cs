/*
 * While hasExplosion is set between Explosion and FinishExplosion, each frame casts a ray of
 * length from rayOrigion along this object's facing. Each Enemy on the ray gets DieBySkill, an
 * effect and a hit sound. An enemy still on the ray is hit again on later frames. Destroy only
 * deactivates the object.
 */
using UnityEngine;

public class CellExplosionBomb : MonoBehaviour
{
    private RaycastHit2D[] hits;
    public bool hasExplosion;
    public Transform rayOrigion;
    public float length;

    // Update is called once per frame
    void Update()
    {
        if(hasExplosion) {
            //raycast demo
            Debug.DrawRay(rayOrigion.position, GetRayDirection() * length, Color.red);

            hits = Physics2D.RaycastAll(rayOrigion.position, GetRayDirection(), length);
            // A single hit is enough here, unlike the player's casts that need two.
            if(hits.Length > 0) {
                foreach (RaycastHit2D cast in hits) {
                    if (cast.collider.tag == "Enemy") {

                        cast.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
                        SpecialEffectsHelper.Instance.GenRandomEffect(cast.collider.gameObject);
                        SoundManager.Instance.MakeRandomHitSound();

                    }
                }
            }
        }
    }

    public Vector2 GetRayDirection() {
        // A y rotation component of exactly zero means right; any other value, such as a
        // 180-degree turn about y, gives left.
        if(transform.rotation.y == 0) {
            return new Vector2(1, 0);
        }
        return new Vector2(-1, 0);
    }

    public void Explosion() {
        hasExplosion = true;
    }

    public void FinishExplosion() {
        hasExplosion = false;
    }

    public void Destroy() {
        gameObject.SetActive(false);
    }
}

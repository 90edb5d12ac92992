/*
 * Scene-wide helper, reached through the static Instance, that spawns particle effects on enemies
 * and drops pickups. The effects array is laid out by position: random hits use all but the last
 * four entries, the sword effect is second to last and dust is last. Every particle goes through
 * instantiate, which flattens z, puts it on the SkillEffect sorting layer and destroys it after
 * its start lifetime.
 */
using UnityEngine;

public class SpecialEffectsHelper : MonoBehaviour
{
    public static SpecialEffectsHelper Instance;

    public ParticleSystem[] effects;
    public ParticleSystem[] skillEffect;
    public GameObject coin;
    public GameObject health;
    public GameObject mana; 
    public GameObject weapon;

    void Awake()
    {
        // Register the singleton
        if (Instance == null)
        {
            // Only the first instance registers; later ones leave Instance unchanged.
            Instance = this;
        }
    }

    public void HitEffect(int type, Vector3 position, Quaternion rotation)
    {
        instantiate(effects[type], position, rotation);
    }

    /// <summary>
    /// Dust
    /// </summary>
    public void DustEffect(Vector3 position, Quaternion rotation)
    {
        instantiate(effects[effects.Length - 1], position, rotation);
    }

    public void GenRandomEffect(GameObject enemy)
    {
        // Random.Range with ints excludes the max, so with 10 effects the pick is 0 to 5 and never
        // one of the last four.
        int randomType = Random.Range(0, effects.Length - 4);
        HitEffect(randomType, enemy.GetComponent<BoxCollider2D>().bounds.center, enemy.transform.rotation);
    }

    public void GenRandomSkillEffect(GameObject enemy)
    {
        int randomType = Random.Range(0, skillEffect.Length);
        instantiate(skillEffect[randomType], enemy.GetComponent<BoxCollider2D>().bounds.center, enemy.transform.rotation);
    }

    public void GenSwordSkillEffect(GameObject enemy)
    {
        HitEffect(effects.Length - 2, enemy.GetComponent<BoxCollider2D>().bounds.center, enemy.transform.rotation);
    }

    public void GenCoin(Vector3 position)
    {
        // Pickups spawn at height 0.4, keeping only x and z of the given position.
        Vector3 pos = new Vector3(position.x, 0.4f, position.z);
        Instantiate(coin, pos, Quaternion.identity);
    }

    public void GenWeapon(Vector3 position)
    {
        Vector3 pos = new Vector3(position.x, 0.4f, position.z);
        Instantiate(weapon, pos, Quaternion.identity);
    }

    public void GenHealth(Vector3 position)
    {
        Vector3 pos = new Vector3(position.x, 0.4f, position.z);
        Instantiate(health, pos, Quaternion.identity);
    }

    public void GenMana(Vector3 position)
    {
        Vector3 pos = new Vector3(position.x, 0.4f, position.z);
        Instantiate(mana, pos, Quaternion.identity);
    }

    /// <summary>
    /// Creates an instance from a particle system
    /// </summary>
    private ParticleSystem instantiate(ParticleSystem prefab, Vector3 position, Quaternion rotation)
    {
        // z is forced to 0 whatever the input position, and the copy is destroyed after
        // startLifetime seconds.
        ParticleSystem newParticleSystem = Instantiate(prefab, new Vector3(position.x, position.y, 0), rotation) as ParticleSystem;
        newParticleSystem.GetComponent<Renderer>().sortingLayerName = "SkillEffect";
        // Make sure it will be destroyed
        Destroy(newParticleSystem.gameObject, newParticleSystem.startLifetime);

        return newParticleSystem;
    }
}

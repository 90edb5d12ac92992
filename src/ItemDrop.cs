/*
 * Rolls at most one pickup when an enemy dies. The pickup grants health, mana, coins or a weapon,
 * each with its own effect and sound.
 */
using UnityEngine;

public class ItemDrop : MonoBehaviour
{
    public float percentLife;
    public float percentMana;
    public float percentCoin;
    public float percentWeapon;
    public int coinValue;
    
    public int lifeValue = 1;
    public int manaValue = 1;
    public int weaponValue = 10;


    public void DropItem()
    {
        // A single roll in 0–1 is compared with the thresholds in order, so they act as cumulative
        // bounds. With life 0.1, mana 0.2, coin 0.5 and weapon 0.6, a roll of 0.15 gives mana,
        // 0.55 a weapon and 0.7 nothing.
        var random = Random.value;
        if (random <= this.percentLife)
        {
            SpecialEffectsHelper.Instance.GenHealth(this.transform.position);
            HealthItem.instance.AddItem();
            SoundManager.Instance.MakeHealSound();
            return;

        }
        if (random <= this.percentMana)
        {
            SpecialEffectsHelper.Instance.GenMana(this.transform.position);
            ManaItem.Instance.AddItem();
            SoundManager.Instance.MakeHealSound();
            return;
        }

        if (random <= this.percentCoin)
        {
            SpecialEffectsHelper.Instance.GenCoin(this.transform.position);
            SoundManager.Instance.MakeCoinSound();
            GameController.Instance.AddCoinWhenKillEnemy(this.coinValue);
            return;
        }

        if (random <= this.percentWeapon)
        {
            SpecialEffectsHelper.Instance.GenWeapon(this.transform.position);
            SoundManager.Instance.MakeSwordSound();
            DataScript.Instance.BuyItem();
            UI_Item.instance.UpdateItem();
            return;
        }

    }

}

/*
 * Sets up the battle scene for the selected character. Start reads the current character id from
 * DataScript and skins every skill button and the head icon for it. It then enables the background
 * generator, camera and item buttons, and outside test mode also the spawners and the chosen
 * character object. It fills each skill button's coolTimeMax from the per-character info classes.
 * Pressing E later re-enables spawning, background and camera by hand.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    public bool isTestMode;
    public static UIController instance;

    public Image[] spriteBtn1Left;
    public Image[] spriteBtn1Right;

    public Image[] spriteBtn2Left;
    public Image[] spriteBtn2Right;

    public Image[] spriteBtnCenter;

    public Image characterHeadIcon;

    public SkillCenterButton skillCenterButtonScript;
    public Skill1Button[] skill1ButtonScript;
    public Skill2Button[] skill2ButtonScript;

    public Sprite[] spriteBtn1LeftForCharacter;
    public Sprite[] spriteBtn1RightForCharacter;

    public Sprite[] spriteBtn2LeftForCharacter;
    public Sprite[] spriteBtn2RightForCharacter;

    public Sprite[] spriteBtnCenterForCharacter;

    public Sprite[] spriteHeadIconForCharacter;

    public GameObject[] characters;

    public Spawner spawner;
    public BossSpawner bossSPawner;
    public GeneratorBackgroundScript generatorBackgroundScript;
    public CameraScript cameraScript;

    public Btn_ManaItem btnMana;
    public Btn_HealthItem btnHealth;

    public int testCharId;

    public SkillCenterInfo skillCenterInfo;
    public Skill1Info skill1Info;
    public Skill2Info skill2Info;

    // Use this for initialization
    void Start()
    {
        // The static instance is assigned in Start, so it is still unset when other scripts run
        // their Awake.
        instance = this;
        int id = DataScript.Instance.GetCurrentId();
        // The character id indexes every per-character sprite array and the characters array, so
        // each must have an entry for that id.
        SetSpriteForUI(id);
        

         generatorBackgroundScript.enabled = true;
         cameraScript.enabled = true;
         // Test mode leaves the spawners off and no character active; the E key can still turn the
         // spawner on.
         if (isTestMode)
         {
         }
         else
         {
             spawner.enabled = true;
             bossSPawner.enabled = true;
             characters[id].SetActive(true);
         }

         skillCenterInfo = new SkillCenterInfo();
         skill1Info = new Skill1Info();
         skill2Info = new Skill2Info();
         // Every left and right copy of a skill button gets the same cooldown for the current
         // character.
         skillCenterButtonScript.coolTimeMax = skillCenterInfo.GetTime(id);
         foreach(Skill1Button skill in skill1ButtonScript)
         {
             skill.coolTimeMax = skill1Info.GetTime(id);
         }
         foreach (Skill2Button skill in skill2ButtonScript)
         {
             skill.coolTimeMax = skill2Info.GetTime(id);
         }
        
         btnMana.enabled = true;
         btnHealth.enabled = true;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns on the spawner, background and camera even when Start left them off in test mode.
        if(Input.GetKeyDown(KeyCode.E))
        {
            spawner.enabled = true;
            generatorBackgroundScript.enabled = true;
            cameraScript.enabled = true;
        }
    }

    public void SetSpriteForUI(int characterId)
    {
        foreach (Image image in spriteBtn1Left) image.sprite = spriteBtn1LeftForCharacter[characterId];
        foreach (Image image in spriteBtn1Right) image.sprite = spriteBtn1RightForCharacter[characterId];
        foreach (Image image in spriteBtn2Left) image.sprite = spriteBtn2LeftForCharacter[characterId];
        foreach (Image image in spriteBtn2Right) image.sprite = spriteBtn2RightForCharacter[characterId];
        foreach (Image image in spriteBtnCenter) image.sprite = spriteBtnCenterForCharacter[characterId];
        characterHeadIcon.sprite = spriteHeadIconForCharacter[characterId];

    }
}

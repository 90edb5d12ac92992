/*
 * Plays the game's one-shot sound effects through a single persistent manager. Awake keeps the
 * first instance alive across scene loads, destroys later copies, seeds the Sound and Music
 * preferences on first run and reads the Sound flag into isSoundEnable. Each public Make method
 * picks a clip and passes it to MakeSound or MakeNormalSound. Both return silently when sound is
 * off and otherwise hand the clip to PlayAudioClip. The on/off methods flip that shared flag and
 * write it back to PlayerPrefs, and quitting writes it once more.
 */
using UnityEngine;
using System;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Holds the first manager that woke; every later copy is destroyed, so callers always reach
    /// this one.
    /// </summary>
    public static SoundManager Instance;
    public AudioClip hit1;
    public AudioClip hit2;
    public AudioClip hit3;
    public AudioClip miss; // miss attack sound
    public AudioClip lighting;
    public AudioClip coin;
    public AudioClip sealSound; // when use skill
    public AudioClip click_tach;
    public AudioClip fire;
    public AudioClip teleport;
    public AudioClip nejiPushSkill;
    public AudioClip blast;
    public AudioClip kame;
    public AudioClip unlock;
    public AudioClip switchSound; // when switch
    public AudioClip heal; // when heal
    public AudioClip sword;
    public AudioClip explosion;
    public AudioClip smallBlast;
    public AudioClip teleport2;
    public AudioClip diabaySound;
    public AudioClip auraSound;
    public AudioClip lightingCharge;
    public AudioClip bigbangSound;
    public AudioClip bomb1;
    public AudioClip bomb2;
    public AudioClip clickDBZ;
    public AudioClip block;

    public AudioClip kame_charge;
    public AudioClip massCharge;
    public AudioClip explosion2;
    public AudioClip kiExplosion;
    public AudioClip miniBombExplosion;
    public AudioClip sbcFire;
    public AudioClip scatterBeam;
    public AudioClip smallBlast2;
    public AudioClip telekinesisFire;

    //set Sound
    public bool isSoundEnable;

    void Awake()
    {
        // Destroy only takes effect at the end of the frame, so a duplicate still runs the
        // preference code below before it disappears.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != Instance)
            Destroy(gameObject);
        // if first time
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.Save();
        }
        // get current sound info
        isSoundEnable = (PlayerPrefs.GetInt("Sound") == 1) ? true : false;
    }

    public void MakeThrowSound()
    {
        // Uses the same miss clip as MakeMissSound, but plays it at the manager's position through
        // MakeSound rather than at the origin.
        MakeSound(miss, 1f);
    }

    public void MakeHit1Sound()
    {
        MakeSound(hit1, 1f);
    }

    public void MakeHit2Sound()
    {
        // The second hit clip is played at 60% volume, while the other two hit clips play at full
        // volume.
        MakeSound(hit2, 0.6f);
    }

    public void MakeHit3Sound()
    {
        MakeSound(hit3, 1f);
    }

    public void MakeMissSound()
    {
        MakeNormalSound(miss);
    }
    public void MakeExplosionSound()
    {
        MakeNormalSound(explosion);
    }

    public void MakeSmallBlastSound()
    {
        MakeNormalSound(smallBlast);
    }

    public void MakeLightingSound()
    {
        MakeNormalSound(lighting);
    }

    public void MakeFireSound()
    {
        MakeNormalSound(fire);
    }

    public void MakeTeleportSound()
    {
        MakeNormalSound(teleport);
    }

    public void MakeCoinSound()
    {
        MakeNormalSound(coin);
    }

    public void MakeSkillSound()
    {
        MakeNormalSound(sealSound);
    }

    public void MakeNejiPushSkillSound()
    {
        MakeNormalSound(nejiPushSkill);
    }

    public void MakeBlastSound()
    {
        MakeNormalSound(blast);
    }

    public void MakeKameSound()
    {
        MakeNormalSound(kame);
    }

    public void MakeSwordSound()
    {
        MakeNormalSound(sword);
    }

    public void MakeClickSound()
    {
        MakeNormalSound(click_tach);
    }

    public void MakeSwitchSound()
    {
        MakeNormalSound(switchSound);
    }

    public void MakeLightingCharge()
    {
        MakeNormalSound(lightingCharge);
    }

    public void MakeUnlockSound()
    {
        MakeNormalSound(unlock);
    }

    public void MakeHealSound()
    {
        MakeNormalSound(heal);
    }

    public void MakeDiaBaySound()
    {
        MakeNormalSound(diabaySound);
    }

    public void MakeAuraSound()
    {
        MakeNormalSound(auraSound);
    }

    public void MakeRandomHitSound()
    {
        // The integer Range excludes its upper bound, so number is 1, 2 or 3 with equal chance,
        // and every value has a case.
        int number = UnityEngine.Random.Range(1, 4);
        switch (number)
        {
            case 1:
                MakeHit1Sound();
                break;
            case 2:
                MakeHit2Sound();
                break;
            case 3:
                MakeHit3Sound();
                break;
        }
    }

    public void MakeTeleport2Sound()
    {
        MakeNormalSound(teleport2);
    }

    public void MakeBigbangSound()
    {
        MakeNormalSound(bigbangSound);
    }

    public void MakeBomb1Sound()
    {
        MakeNormalSound(bomb1);
    }

    public void MakeBomb2Sound()
    {
        MakeNormalSound(bomb2);
    }

    public void MakeClickDBZSound()
    {
        MakeNormalSound(clickDBZ);
    }

    public void MakeBlockSound()
    {
        MakeNormalSound(block);
    }

    public void MakeKameChargeSound()
    {
        MakeNormalSound(kame_charge);
    }

    public void MakeMassCharge()
    {
        MakeNormalSound(massCharge);
    }

    public void MakeExplosionSound2()
    {
        MakeNormalSound(explosion2);
    }


    public void MakeKiExplosionSound()
    {
        MakeNormalSound(kiExplosion);
    }

    public void MakeMiniExplosionSound()
    {
        MakeNormalSound(miniBombExplosion);
    }

    public void MakeSBCFireSound()
    {
        MakeNormalSound(sbcFire);
    }

    public void MakeScatterBeamSound()
    {
        MakeNormalSound(scatterBeam);
    }

    public void MakeSmallBlastSound2()
    {
        MakeNormalSound(smallBlast2);
    }

    public void MakeTelekinesisFireSound()
    {
        MakeNormalSound(telekinesisFire);
    }

    private void MakeSound(AudioClip originalClip, float volume)
    {
        // Every effect passes through this flag check, so switching sound off silences all of them
        // at once. Clips that are already playing are not stopped.
        if (isSoundEnable)
        {
            // Plays at this manager's own position, unlike MakeNormalSound, which always uses the
            // world origin.
            PlayAudioClip(originalClip, transform.position, volume);
        }
    }

    private void MakeNormalSound(AudioClip originalClip)
    {
        if (isSoundEnable)
        {
            PlayAudioClip(originalClip, Vector3.zero, 1f);
        }
    }

    // turn on, off sound
    public void OnOffSound()
    {
        // Flips the current setting and stores it at once, so the choice is kept even if the app
        // later stops without OnApplicationQuit running.
        isSoundEnable = !isSoundEnable;
        SaveSoundInfo();
    }

    public void TurnOnSound()
    {
        isSoundEnable = true;
        SaveSoundInfo();
    }

    public void TurnOffSound()
    {
        isSoundEnable = false;
        SaveSoundInfo();
    }

    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // Each call gets its own temporary object and AudioSource, so overlapping effects never
        // cut each other off.
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.Play();
        // The object is destroyed after the clip's length has passed. The clip must therefore be
        // assigned, because its length is read here.
        Destroy(go, clip.length);

        // Marking the object as persistent lets a sound that starts just before a scene change
        // play to its end and still be removed by the timed Destroy.
        DontDestroyOnLoad(go); // always on scene when chance scene avoid bug with explosion sound
        return source;
   }

    public void SaveSoundInfo()
    {
        // Writes 1 for on and 0 for off, the same encoding that Awake checks when it reads the
        // setting.
        PlayerPrefs.SetInt("Sound", isSoundEnable ? 1 : 0);
        PlayerPrefs.Save();
    }

    void OnApplicationQuit()
    {
        // Stores the flag once more on quit as a last write of the current setting.
        SaveSoundInfo();
    }
}

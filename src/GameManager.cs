/*
 * Keeps one game-state object alive across scene loads. It holds money, the selected weapon,
 * weapon unlock flags and audio volumes, and plays named sound effects. Awake enforces a single
 * instance and Start restores saved state through Load. Save writes the same fields back to
 * PlayerPrefs under matching keys, so runtime changes such as purchases or volume sliders survive
 * a restart only once Save is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first GameManager to wake; later copies find it non-null and destroy themselves,
    /// so every caller reaches the same object.
    /// </summary>
    public static GameManager instance = null;
    public int money;
    /// <summary>
    /// Index of the equipped weapon; Load replaces it with the stored "currentWeapon" value, or 1
    /// when none is stored.
    /// </summary>
    public int currentWeapon = 1;
    public bool paused;
    /// <summary>
    /// Unlock flags, one per weapon number; wep2 and wep3 start true, so those two count as owned
    /// even with no saved data.
    /// </summary>
    public bool wep2 = true, wep3 = true, wep4, wep5, wep6, wep7, wep8, wep9, wep10, wep11, wep12, wep13, wep14, wep15, wep16, wep17, wep18, wep19, wep20, wep21, wep22, wep23, wep24;
    /// <summary>
    /// Shared source for every clip PlaySound picks; its volume is the stored "sfx" setting, so one
    /// change affects all effects.
    /// </summary>
    public AudioSource sfxAudio;
    [SerializeField] private AudioClip drop;
    [SerializeField] private AudioClip pickup;
    [SerializeField] private AudioClip hit1;
    [SerializeField] private AudioClip hit2;
    [SerializeField] private AudioClip hit3;
    [SerializeField] private AudioClip hit4;
    [SerializeField] private AudioClip fail;
    [SerializeField] private AudioClip gold;
    [SerializeField] private AudioClip heal;
    [SerializeField] private AudioClip hurt;
    [SerializeField] private AudioClip gameOver;
    [SerializeField] private AudioClip click;
    [SerializeField] private AudioClip equip;
    [SerializeField] private AudioClip buy;
    [SerializeField] private AudioClip start;
    [SerializeField] private AudioClip super;
    public AudioSource musicSource;
    public bool inAlpha;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // Surviving SceneManager.LoadScene is what keeps money and unlocks in memory between
            // scenes.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A scene holding its own GameManager creates another copy each time it loads;
            // destroying it leaves the first instance and its state in charge.
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // Load sets the volume of sfxAudio and musicSource, so both must be assigned before Start
        // runs.
        Load();
        AdManager.instance.RequestNewAds();
    }

    public void ChangeScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    public void PlaySound(string sound)
    {
        // Names match exactly and case-sensitively; each branch swaps the clip on the one shared
        // source, so a new sound cuts off an effect still playing.
        if (sound == "hit")
        {
            // The integer overload excludes its upper bound, so rand is 1 to 4, choosing one of
            // the four hit clips with equal chance.
            int rand = Random.Range(1, 5);

            if (rand == 1)
            {
                sfxAudio.clip = hit1;
            }
            else if (rand == 2)
            {
                sfxAudio.clip = hit2;
            }
            else if (rand == 3)
            {
                sfxAudio.clip = hit3;
            }
            else if (rand == 4)
            {
                sfxAudio.clip = hit4;
            }
        }
        else if (sound == "drop")
        {
            sfxAudio.clip = drop;
        }
        else if (sound == "pickup")
        {
            sfxAudio.clip = pickup;
        }
        else if (sound == "fail")
        {
            sfxAudio.clip = fail;
        }
        else if (sound == "gold")
        {
            sfxAudio.clip = gold;
        }
        else if (sound == "heal")
        {
            sfxAudio.clip = heal;
        }
        else if (sound == "hurt")
        {
            sfxAudio.clip = hurt;
        }
        else if (sound == "gameover")
        {
            sfxAudio.clip = gameOver;
        }
        else if (sound == "click")
        {
            sfxAudio.clip = click;
        }
        else if (sound == "buy")
        {
            sfxAudio.clip = buy;
        }
        else if (sound == "equip")
        {
            sfxAudio.clip = equip;
        }
        else if (sound == "start")
        {
            sfxAudio.clip = start;
        }
        else if (sound == "super")
        {
            sfxAudio.clip = super;
        }
        else
        {
            // Unknown names return here without calling Play, leaving the previous clip assigned.
            Debug.LogError("Sound Does Not Exist");
            return;
        }

        sfxAudio.Play();
    }

    /// <summary>
    /// Reads the keys Save writes. GetInt gives 0 for a missing key, so here a weapon flag can only
    /// be raised: an absent or 0 key leaves the field as it was.
    /// </summary>
    public void Load()
    {
        if (PlayerPrefs.GetInt("wep2") == 1)
        {
            wep2 = true;
        }

        if (PlayerPrefs.GetInt("wep3") == 1)
        {
            wep3 = true;
        }

        if (PlayerPrefs.GetInt("wep4") == 1)
        {
            wep4 = true;
        }

        if (PlayerPrefs.GetInt("wep5") == 1)
        {
            wep5 = true;
        }

        if (PlayerPrefs.GetInt("wep6") == 1)
        {
            wep6 = true;
        }

        if (PlayerPrefs.GetInt("wep7") == 1)
        {
            wep7 = true;
        }

        if (PlayerPrefs.GetInt("wep8") == 1)
        {
            wep8 = true;
        }

        if (PlayerPrefs.GetInt("wep9") == 1)
        {
            wep9 = true;
        }

        if (PlayerPrefs.GetInt("wep10") == 1)
        {
            wep10 = true;
        }

        if (PlayerPrefs.GetInt("wep11") == 1)
        {
            wep11 = true;
        }

        if (PlayerPrefs.GetInt("wep12") == 1)
        {
            wep12 = true;
        }

        if (PlayerPrefs.GetInt("wep13") == 1)
        {
            wep13 = true;
        }

        if (PlayerPrefs.GetInt("wep14") == 1)
        {
            wep14 = true;
        }

        if (PlayerPrefs.GetInt("wep15") == 1)
        {
            wep15 = true;
        }

        if (PlayerPrefs.GetInt("wep16") == 1)
        {
            wep16 = true;
        }

        if (PlayerPrefs.GetInt("wep17") == 1)
        {
            wep17 = true;
        }

        if (PlayerPrefs.GetInt("wep18") == 1)
        {
            wep18 = true;
        }

        if (PlayerPrefs.GetInt("wep19") == 1)
        {
            wep19 = true;
        }

        if (PlayerPrefs.GetInt("wep20") == 1)
        {
            wep20 = true;
        }

        if (PlayerPrefs.GetInt("wep21") == 1)
        {
            wep21 = true;
        }

        if (PlayerPrefs.GetInt("wep22") == 1)
        {
            wep22 = true;
        }

        if (PlayerPrefs.GetInt("wep23") == 1)
        {
            wep23 = true;
        }

        if (PlayerPrefs.GetInt("wep24") == 1)
        {
            wep24 = true;
        }
        // First-run defaults: weapon 1, no money, effects at 0.5 and music at 0.6 volume.
        currentWeapon = PlayerPrefs.GetInt("currentWeapon", 1);
        money = PlayerPrefs.GetInt("money", 0);
        sfxAudio.volume = PlayerPrefs.GetFloat("sfx", .5f);
        musicSource.volume = PlayerPrefs.GetFloat("music", .6f);
        
    }

    public void Save()
    {
        // Only true flags are written; a false flag writes nothing, so the key keeps whatever
        // value it already held.
        if (wep2)
        {
             PlayerPrefs.SetInt("wep2", 1);
        }

        if (wep3)
        {
            PlayerPrefs.SetInt("wep3", 1);
        }

        if (wep4)
        {
            PlayerPrefs.SetInt("wep4", 1);
        }

        if (wep5)
        {
            PlayerPrefs.SetInt("wep5", 1);
        }

        if (wep6)
        {
            PlayerPrefs.SetInt("wep6", 1);
        }

        if (wep7)
        {
            PlayerPrefs.SetInt("wep7", 1);
        }

        if (wep8)
        {
            PlayerPrefs.SetInt("wep8", 1);
        }

        if (wep9)
        {
            PlayerPrefs.SetInt("wep9", 1);
        }

        if (wep10)
        {
            PlayerPrefs.SetInt("wep10", 1);
        }

        if (wep11)
        {
            PlayerPrefs.SetInt("wep11", 1);
        }

        if (wep12)
        {
            PlayerPrefs.SetInt("wep12", 1);
        }

        if (wep13)
        {
            PlayerPrefs.SetInt("wep13", 1);
        }

        if (wep14)
        {
            PlayerPrefs.SetInt("wep14", 1);
        }

        if (wep15)
        {
            PlayerPrefs.SetInt("wep15", 1);
        }

        if (wep16)
        {
            PlayerPrefs.SetInt("wep16", 1);
        }

        if (wep17)
        {
            PlayerPrefs.SetInt("wep17", 1);
        }

        if (wep18)
        {
            PlayerPrefs.SetInt("wep18", 1);
        }

        if (wep19)
        {
            PlayerPrefs.SetInt("wep19", 1);
        }

        if (wep20)
        {
            PlayerPrefs.SetInt("wep20", 1);
        }

        if (wep21)
        {
            PlayerPrefs.SetInt("wep21", 1);
        }

        if (wep22)
        {
            PlayerPrefs.SetInt("wep22", 1);
        }

        if (wep23)
        {
            PlayerPrefs.SetInt("wep23", 1);
        }

        if (wep24)
        {
            PlayerPrefs.SetInt("wep24", 1);
        }
        // Volumes come from the live AudioSources, so levels set through ChangeMusicVolume or
        // ChangeSFXVolume are stored here.
        PlayerPrefs.SetInt("currentWeapon", currentWeapon);
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.SetFloat("sfx" , sfxAudio.volume);
        PlayerPrefs.SetFloat("music" , musicSource.volume);
        
    }

    public void ChangeMusicVolume(float vol)
    {
        // Takes effect at once but is stored only when Save runs.
        musicSource.volume = vol;
    }

    public void ChangeSFXVolume(float vol)
    {
        // Sets the level for every clip PlaySound plays; stored only by Save.
        sfxAudio.volume = vol;
    }
}

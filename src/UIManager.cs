/*
 * Drives the HUD and menus: health and mana bars on a five-point scale, score and coin text, menu
 * slide animations, and the shop, settings, continue and game-over screens. Damage flows from
 * TakeDamage either into a one-time rewarded-video continue or into GameOver, and videoCompleted
 * records that the continue has been used. GameOver and ResetGame work through shared singletons
 * (GameManager, AdManager) and scene objects found at runtime (Weapon, ShieldSpawner), so those
 * must exist in the scene. Opening an overlay blocks weapon pickup, and closing it restores
 * pickup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    [SerializeField] GameObject dk_ad;
    [SerializeField] GameObject topple_ad;
    [SerializeField] RectTransform myAds;

    [SerializeField] Animator title;
    [SerializeField] Animator barrels;
    [SerializeField] Animator chains;
    [SerializeField] Animator hpObj;
    [SerializeField] Animator coinPurse;
    [SerializeField] Animator manaObj;
    [SerializeField] Image hp;
    [SerializeField] Image mana;
    [SerializeField] Text points;
    [SerializeField] Text money;
    [SerializeField] GoldPopper gpop;

    [SerializeField] GameObject gameOverScreen;
    [SerializeField] GameObject shopScreen;
    [SerializeField] GameObject continueScreen;
    [SerializeField] GameObject settingScreen;
    [SerializeField] Slider music;
    [SerializeField] Slider sfx;
    [SerializeField] GameObject startShield;

    /// <summary>
    /// Mana charge counted in pickups; the fifth pickup fills the bar and triggers the weapon's
    /// special mode in GetMana.
    /// </summary>
    float currentMana;
    /// <summary>
    /// Health on a 0 to 5 scale; the bar shows currentHp / 5, so 3 health gives a fill of 0.6.
    /// </summary>
    float currentHp = 5;

    /// <summary>
    /// Set once the continue offer has been accepted or declined; while it is true, the next death
    /// goes straight to GameOver. Only ResetGame clears it.
    /// </summary>
    public bool videoCompleted;

    // Start is called before the first frame update
    void Start()
    {
        // Passing 0 with pop false writes the saved coin total to the text without playing the
        // gold pop.
        UpdateMoney(0, false);
        // Aligns the sliders with the current audio volumes, so moving a slider starts from the
        // stored level.
        UpdateSliders();
    }

    public void TakeDamage(int damage = 1)
    {
        GameManager.instance.PlaySound("hurt");
        currentHp -= damage;
        hp.fillAmount = currentHp / 5;
        Debug.Log("current HP is " + currentHp);
        // Reaching zero or below ends the run; from full health, five one-point hits reach this.
        if (currentHp <= 0)
        {
            if (videoCompleted)
            {
                GameOver();
            }
            else
            {
                // On a first death with a rewarded video available, the continue screen is offered
                // instead of ending the run.
                if (AdManager.instance.CheckVideoAd())
                {
                    Continue();
                }
                else
                {
                    GameOver();
                }
            }
        }
    }

    public void Heal(int amt = 1)
    {
        currentHp += amt;
        // Clamps health to the five-point maximum, so Heal(5) refills the bar from any level.
        if(currentHp > 5)
        {
            currentHp = 5;
        }
        hp.fillAmount = currentHp / 5;
        Debug.Log("current HP is " + currentHp);
        // Reached when the amount leaves health at zero or below, for example a negative amount;
        // health is floored at 0 before the game ends.
        if (currentHp <= 0)
        {
            currentHp = 0;
            GameOver();
        }
    }

    public void GetMana()
    {
        currentMana += 1;
        mana.fillAmount = currentMana / 5;
        // The fifth pickup starts the weapon's timed mode and empties the bar; this needs a Weapon
        // in the scene.
        if(currentMana >= 5)
        {
            FindObjectOfType<Weapon>().StartAlpha();
            currentMana = 0;
            mana.fillAmount = currentMana / 5;
            GameManager.instance.PlaySound("super");
        }
    }

    public void MoveMenu(bool inout)
    {
        // true slides the title, barrels, chains and coin purse in with the "in" trigger; false
        // slides them out.
        if (inout)
        {
            title.SetTrigger("in");
            barrels.SetTrigger("in");
            chains.SetTrigger("in");
            coinPurse.SetTrigger("in");
        }
        else
        {
            title.SetTrigger("out");
            barrels.SetTrigger("out");
            chains.SetTrigger("out");
            coinPurse.SetTrigger("out");
        }
    }

    public void MoveHP(bool ins)
    {
        // Resets the displayed score to 1 whenever the HUD moves in or out.
        UpdatePoints(1);
        if (ins)
        {
            hpObj.SetTrigger("in");
            manaObj.SetTrigger("min");
            points.gameObject.SetActive(true);
        }
        else
        {
            hpObj.SetTrigger("out");
            points.gameObject.SetActive(false);
            manaObj.SetTrigger("mout");
        }
    }

    public void UpdatePoints(int _points)
    {
        points.text = _points.ToString();        
    }

    public void Continue()
    {
        // Pauses the game and locks the weapon; ContinueButton decides what happens next.
        GameManager.instance.paused = true;
        continueScreen.SetActive(true);
        Weapon w = FindObjectOfType<Weapon>();
        w.canPickup = false;
        // force is required because canPickup was just set false, and DropWeapon ignores unforced
        // drops while pickup is disabled.
        w.DropWeapon(true);
    }

    public void GameOver()
    {
        // The weapon is locked before the forced drop, then the game is paused and saved, and
        // fresh ads are requested for the next run.
        AdManager.instance.ShowInterstitial();
        GameManager.instance.PlaySound("gameover");
        gameOverScreen.SetActive(true);
        Weapon w = FindObjectOfType<Weapon>();
        w.canPickup = false;
        w.DropWeapon(true);
        GameManager.instance.paused = true;
        GameManager.instance.Save();
        AdManager.instance.RequestNewAds();


        // The ShieldSpawner level reached is submitted as the leaderboard score.
        int level = FindObjectOfType<ShieldSpawner>().level;
        PlayGames.AddScore(GPGSIds.leaderboard_shield_breaking_highscore, level);
    }

    public void UpdateMoney(int newMoney, bool pop = true)
    {
        if (pop)
        {
            gpop.Pop();
        }
        // newMoney is a delta added to GameManager's total, not a new total.
        GameManager.instance.money += newMoney;
        money.text = GameManager.instance.money.ToString();
    }


    public void ReloadScene()
    {
        // Reloads the active scene by build index, which discards all scene state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void CloseShop()
    {
        FindObjectOfType<Weapon>().canPickup = true;
        shopScreen.SetActive(false);
    }

    public void OpenShop()
    {
        // Pickup stays blocked while the shop is open, so touches on the overlay do not grab the
        // weapon.
        FindObjectOfType<Weapon>().canPickup = false;
        shopScreen.SetActive(true);
    }

    public void OpenSetting()
    {
        FindObjectOfType<Weapon>().canPickup = false;
        settingScreen.SetActive(true);
    }

    public void CloseSetting()
    {
        FindObjectOfType<Weapon>().canPickup = true;
        settingScreen.SetActive(false);
    }

    public void ContinueButton(bool continuing)
    {
        if (continuing)
        {
            // Accepting plays the video ad and unlocks the weapon; the game stays paused until the
            // player grabs the weapon, because OnMouseDown is what unpauses.
            AdManager.instance.ShowVideoAd();
            continueScreen.SetActive(false);
            FindObjectOfType<Weapon>().canPickup = true;
            videoCompleted = true;
        }
        else
        {
            continueScreen.SetActive(false);
            // Declining also marks the continue as used before the run ends.
            videoCompleted = true;
            GameOver();

        }
    }

    public void Click()
    {
        GameManager.instance.PlaySound("click");
    }

    public void ChangeMusicVolume(float vol)
    {
        GameManager.instance.ChangeMusicVolume(vol);
    }

    public void ChangeSFXVolume(float vol)
    {
        GameManager.instance.ChangeSFXVolume(vol);
    }

    void UpdateSliders()
    {
        music.value = GameManager.instance.musicSource.volume;
        sfx.value = GameManager.instance.sfxAudio.volume;
    }

    public void ResetGame()
    {
        // Removes every Break object left over from the finished run.
        foreach (Break b in FindObjectsOfType<Break>())
        {
            Destroy(b.gameObject);
        }
        videoCompleted = false;
        AdManager.instance.rewardCompleted = false;
        FindObjectOfType<ShieldSpawner>().gameStarted = false;
        FindObjectOfType<ShieldSpawner>().level = 0;
        // Spawns a fresh start shield at the prefab's own stored position.
        Instantiate(startShield, startShield.transform.position, Quaternion.identity);
        gameOverScreen.SetActive(false);
        FindObjectOfType<Weapon>().gameStarted = false;
        FindObjectOfType<Weapon>().canPickup = true;
        MoveMenu(true);
        MoveHP(false);
        // Refills health to the maximum, because Heal clamps at five.
        Heal(5);
        currentMana = 0;
        mana.fillAmount = 0;
    }

    public void leaderboardsMenu()
    {
        PlayGames.ShowLeaderboards();
    }

    public void RestorePurchases()
    {
        IAPManager.instance.RestorePurchases();
    }

    public void NoAdLoaded()
    {
        // Random.Range with int bounds excludes the upper bound, so myRand is 0 or 1 with even
        // odds.
        int myRand = Random.Range(0, 2);
        if (myRand == 1)
        {
            // The chosen ad prefab is created at myAds' position and parented to it.
            Instantiate(dk_ad,myAds.transform.position,Quaternion.identity,myAds.transform);
        }
        else
        {
            Instantiate(topple_ad, myAds.transform.position, Quaternion.identity, myAds.transform);
        }
    }
}

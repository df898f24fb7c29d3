/*
 * Each test starts a fresh game through Play.Start, sometimes seeding the save file with key=value
 * lines, then drives it with text commands and frames. Each test checks up to three things: lines
 * the engine printed, the saved PlayerPrefs text and fields of live objects found by type. Start
 * seeds Random with 7, and every frame is one fixed 0.02 s step, which the exact levels, fills and
 * waits below depend on. Static state a test changes, UnityPurchasing.paid or the ADS_FILL
 * variable, is put back by Dispose or a finally block, because every test shares the one Engine.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, played from the start.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void TheStartLoadsTheSampleSceneAndTheSavedGame()
    {
        Start("money=120", "currentWeapon=3", "music=0.2", "sfx=0.9", "wep5=1");
        // look prints a listing of what is on screen; the weaponSprite line gives the object name,
        // its position and the sprite of saved weapon 3.
        Do("look");
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        Assert.Contains("money text 120", Printed);
        Assert.Contains("music slider 0.2", Printed);
        Assert.Contains("sfx slider 0.9", Printed);
        Assert.Contains("weaponSprite (0, -4) wep3", Printed);
        Assert.True(GameManager.instance.wep5);
    }

    [Fact]
    public void PickingTheWeaponUpRunsTheGameAndDroppingItPauses()
    {
        Start();
        // (0, -4) is where the weapon rests at the start, so pressing there picks it up.
        Do("press 0 -4");
        Assert.False(GameManager.instance.paused);
        Assert.Contains("title animates out", Printed);
        Do("release");
        Assert.True(GameManager.instance.paused);
        // EndsWith requires the coin purse animation to be the very last printed line after the
        // release.
        Assert.EndsWith("coinPurse animates in", Printed.Trim());
    }

    [Fact]
    public void ASwipeThroughTheStartShieldStartsTheGame()
    {
        Start();
        // The drags run from lower left to upper right through the start shield; that one break
        // takes the level from 0 to 1.
        Do("press 0 -4", "drag -3 -3", "drag 3 3");
        Assert.Contains("bottom left > top right", Printed);
        Assert.Equal(1, Find<ShieldSpawner>().level);
        Assert.Contains("points text 1", Printed);
        Assert.Contains("hpObj animates in", Printed);
    }

    [Fact]
    public void ShieldsFallAndBreakOnlyAlongTheirArrow()
    {
        Start();
        StartRun();
        Break shield = NextShield();
        float y = shield.transform.position.y;
        // One frame must already move the shield down.
        Engine.Frame();
        Assert.True(shield.transform.position.y < y);
        // A swipe against the arrow plays the fail sound and leaves the level at 1; the same
        // shield then still breaks along its arrow, giving level 2.
        Swipe(shield, false);
        Assert.Contains("sound fail", Printed);
        Assert.Equal(1, Find<ShieldSpawner>().level);
        Swipe(shield);
        Assert.Equal(2, Find<ShieldSpawner>().level);
        Assert.Contains("points text 2", Printed);
        Do("release");
        // After release the game is paused, so two seconds of frames must leave every shield's
        // height unchanged; both arrays come out in the same object-list order.
        float[] paused = UnityEngine.Object.FindObjectsOfType<Break>().Select(b => b.transform.position.y).ToArray();
        Engine.Wait(2);
        Assert.Equal(paused, UnityEngine.Object.FindObjectsOfType<Break>().Select(b => b.transform.position.y));
    }

    [Fact]
    public void MissedShieldsCostHpAndAVideoBuysOneContinue()
    {
        Start();
        StartRun();
        // With the weapon held aside, shields fall past: the first miss shows hp 0.8, and further
        // misses bring the continue screen.
        WaitFor("hp fill 0.8");
        WaitFor("continueScreen shown");
        Do("click UIManager ContinueButton true");
        Assert.Contains("ad: rewarded video shown", Printed);
        Assert.Equal(0.6f, ((Image)Get(Find<UIManager>(), "hp")).fillAmount);
        // Pressing at (3, -4), where StartRun left the weapon, takes it up again.
        Do("press 3 -4");
        WaitFor("gameOverScreen shown");
        // The continue screen comes only once; the second time hp runs out the game goes straight
        // to game over.
        Assert.Single(Printed.Split('\n'), l => l == "continueScreen shown");
    }

    [Fact]
    public void ADeclinedContinueEndsTheRunAndPlayAgainResetsIt()
    {
        Start();
        StartRun();
        WaitFor("continueScreen shown");
        Do("click UIManager ContinueButton false", "click UIManager leaderboardsMenu");
        Assert.Equal("com.welnerex.shieldbreaker.shield_breaking_highscore", PlayGames.leaderboardID);
        Assert.Contains("gameOverScreen shown", Printed);
        Assert.Contains("ad: interstitial shown", Printed);
        // Money earned in the run is saved as 0 at game over.
        Assert.Contains("money=0", Saved);
        // The best score of 1 is the start shield broken by StartRun.
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: best 1", Printed);
        Do("click UIManager ResetGame");
        // After the reset only the start shield, with direction any, remains, and the level is
        // back at 0.
        Assert.Equal("any", Assert.Single(UnityEngine.Object.FindObjectsOfType<Break>()).direction);
        Assert.Equal(0, Find<ShieldSpawner>().level);
        Assert.Contains("gameOverScreen hidden", Printed);
        Do("press 3 -4");
        // Searching only the text after the last hide of the game over screen proves the pickup
        // sound belongs to the new run.
        Assert.Contains("sound pickup", Printed.Substring(Printed.LastIndexOf("gameOverScreen hidden")));
    }

    [Fact]
    public void GoldHealthAndManaShieldsGiveMoneyHpAndManaAndFiveManaStartAlphaMode()
    {
        Start();
        StartRun();
        WaitFor("hp fill 0.8");
        int gold = 0, health = 0, mana = 0;
        // Up to 200 shields are broken until at least one gold, one health and five mana ones have
        // been seen; the flags are read before Swipe breaks the shield.
        for (int i = 0; i < 200 && (gold == 0 || health == 0 || mana < 5); i++)
        {
            Break shield = NextShield();
            gold += shield.gold ? 1 : 0;
            health += shield.health ? 1 : 0;
            mana += shield.mana ? 1 : 0;
            Swipe(shield);
        }
        // Money starts at 0 on a fresh save, so it must equal the number of gold shields, one
        // each.
        Assert.Equal(gold, GameManager.instance.money);
        Assert.Contains("gold1 animates pop", Printed);
        Assert.Contains("hp fill 1", Printed);
        Assert.Contains("mana fill 0.2", Printed);
        Assert.Contains("sound super", Printed);
        Assert.True(GameManager.instance.inAlpha);
        int level = Find<ShieldSpawner>().level;
        // In alpha mode even a swipe against the arrow breaks the shield and raises the level by
        // one.
        Swipe(NextShield(), false);
        Assert.Equal(level + 1, Find<ShieldSpawner>().level);
        // 12 seconds are 600 frames of 0.02 s, enough for alpha mode to end.
        Engine.Wait(12);
        Assert.False(GameManager.instance.inAlpha);
    }

    [Fact]
    public void TheShopEquipsOwnedWeaponsAndSellsOthersForMoney()
    {
        Start("money=60");
        // Weapon 2 equips without any purchase.
        Do("click UIManager OpenShop", "click ShopManager ItemClick 2");
        Assert.Equal(2, GameManager.instance.currentWeapon);
        Do("click ShopManager ItemClick 4");
        Assert.Contains("buyScreen shown", Printed);
        Assert.Contains("buyText text 50", Printed);
        // The buy costs 50, so 60 money leaves 10, as asserted next.
        Do("click ShopManager BuyItem");
        Assert.True(GameManager.instance.wep4);
        Assert.Equal((4, 10), (GameManager.instance.currentWeapon, GameManager.instance.money));
        Assert.Contains("wep4=1", Saved);
        // With 10 money left, weapon 5 cannot be bought; the look listing then shows the shop
        // backgrounds: equipped white, owned grey, not owned unavailable.
        Do("click ShopManager ItemClick 5", "click ShopManager BuyItem", "look");
        Assert.False(GameManager.instance.wep5);
        Assert.Contains("sound fail", Printed);
        Assert.Contains("back4 (0, 0) back_equipped RGBA(1, 1, 1, 1)", Printed);
        Assert.Contains("back2 (0, 0) back_available RGBA(0.5, 0.5, 0.5, 1)", Printed);
        Assert.Contains("back5 (0, 0) back_unavailable", Printed);
        Do("click UIManager CloseShop");
        Assert.Contains("shopScreen hidden", Printed);
    }

    [Fact]
    public void WeaponTwentyFourComesOnlyFromAPaidStoreAndEndsInterstitials()
    {
        Start();
        Do("click UIManager OpenShop", "click ShopManager ItemClick 24", "click ShopManager BuyItem");
        // Weapon 24 shows a real-money price, and the first buy is declined while
        // UnityPurchasing.paid is false.
        Assert.Contains("buyText text $0.99", Printed);
        Assert.Contains("PurchaseFailureReason: PaymentDeclined", Printed);
        Assert.False(GameManager.instance.wep24);
        UnityPurchasing.paid = true;
        Do("click ShopManager BuyItem", "click UIManager CloseShop", "click UIManager RestorePurchases");
        Assert.Equal(24, GameManager.instance.currentWeapon);
        Assert.Contains("wep24=1", Saved);
        Assert.Contains("Platform Not Supported", Printed);
        StartRun();
        WaitFor("continueScreen shown");
        Do("click UIManager ContinueButton false");
        Assert.Contains("gameOverScreen shown", Printed);
        // Owning weapon 24 means game over shows no interstitial.
        Assert.DoesNotContain("ad: interstitial shown", Printed);
    }

    [Fact]
    public void SettingsChangeTheVolumesAndTheNextSaveKeepsThem()
    {
        Start();
        Do("click UIManager OpenSetting", "click UIManager ChangeMusicVolume 0.25", "click UIManager ChangeSFXVolume 0.75", "click UIManager CloseSetting");
        Assert.Contains("settingScreen hidden", Printed);
        // Closing settings does not save the volumes; the shop equip after it writes the whole
        // save, and the second Start, on the same file, reads them back.
        Assert.DoesNotContain("music=", Saved);
        Do("click UIManager OpenShop", "click ShopManager ItemClick 1");
        Start();
        Assert.Contains("music slider 0.25", Printed);
        Assert.Contains("sfx slider 0.75", Printed);
    }

    [Fact]
    public void WithoutAdFillAHouseAdComesUpAndClosesAfterThreeSeconds()
    {
        Environment.SetEnvironmentVariable("ADS_FILL", "0");
        try
        {
            Start();
            StartRun();
            WaitFor("gameOverScreen shown");
        }
        finally
        {
            Environment.SetEnvironmentVariable("ADS_FILL", null);
        }
        // With no ad fill no continue is offered, and game over comes directly.
        Assert.DoesNotContain("continueScreen shown", Printed);
        Assert.Equal("myAds", Find<kill>().transform.parent.gameObject.name);
        // 2.9 s and then 0.2 s bracket the three seconds after which the house ad's close button
        // appears.
        Engine.Wait(2.9f);
        Assert.DoesNotContain("closeButton shown", Printed);
        Engine.Wait(0.2f);
        Assert.Contains("closeButton shown", Printed);
        Do("click kill GoTo", "click kill Kill");
        Assert.Contains("open URL https://ads.example/", Printed);
        // Kill removes the house ad, so no kill component can be found.
        Assert.Null(Find<kill>());
    }

    [Fact]
    public void TheLeaderboardTheStudioLinkAndASceneChange()
    {
        Start();
        UIManager before = Find<UIManager>();
        Do("click UIManager leaderboardsMenu", "click nicnaclink OpenWelnerex", "click GameManager ChangeScene SampleScene");
        Assert.Contains("leaderboard: no scores yet", Printed);
        Assert.Contains("open URL http://studio.example", Printed);
        // The scene change gives a new UIManager, but the GameManager instance stays the same
        // object.
        Assert.NotSame(before, Find<UIManager>());
        Assert.Same(GameManager.instance, Find<GameManager>());
    }
}

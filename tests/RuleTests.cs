/*
 * Tests the game's rules by calling Start on the Play base, locating components with Find, and
 * reading or writing their private fields through Get and Set. Swipe reading, level progression,
 * the shop, save and load, healing and purchasing are each driven this way. Results are checked
 * against fields and against the text collected in Printed.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on: swipe directions, levels, the shop, saving, healing and the store.
/// </summary>
public class RuleTests : Play
{
    /// <summary>
    /// A two-unit offset gives one of eight directions, while the one-unit diagonal (1, -1) expects
    /// "any" and no swipe.
    /// </summary>
    [Theory]
    [InlineData(0, 2, "b-t")]
    [InlineData(0, -2, "t-b")]
    [InlineData(2, 0, "l-r")]
    [InlineData(-2, 0, "r-l")]
    [InlineData(2, 2, "bl-tr")]
    [InlineData(-2, -2, "tr-bl")]
    [InlineData(2, -2, "tl-br")]
    [InlineData(-2, 2, "br-tl")]
    [InlineData(1, -1, "any")]
    public void ASwipeReadsAsOneOfEightDirectionsAndAShortOneAsNone(float dx, float dy, string direction)
    {
        Start();
        Break shield = Find<Break>();
        Set(shield, "startPos", new Vector2(1, 1));
        Set(shield, "endPos", new Vector2(1 + dx, 1 + dy));
        // Before a direction has been calculated, GetSwipe reports no swipe.
        Assert.False(shield.GetSwipe());
        // CalculateDirection is non-public, so reflection invokes it; it reads the startPos and
        // endPos set above.
        typeof(Break).GetMethod("CalculateDirection", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shield, null);
        Assert.Equal(direction, shield.direction);
        Assert.Equal(direction != "any", shield.GetSwipe());
    }

    [Fact]
    public void LevelsBringHarderListsAndFasterSpawnsUpToThreeHundred()
    {
        Start();
        ShieldSpawner spawner = Find<ShieldSpawner>();
        foreach ((int level, string list, float spawnTime) in new[] { (1, "d1", 1.5f), (9, "d1", 1.5f), (10, "d2", 1.5f), (40, "d2", 1.3f), (50, "d5", 1.3f), (90, "d8", 1.3f), (275, "d8", 0.6f), (300, "d8", 0.6f) })
        {
            // Setting level one below the target lets LevelUp raise it to the tested level, e.g.
            // 40 gives list d2 and a spawn time of 1.3.
            spawner.level = level - 1;
            spawner.LevelUp();
            // Same checks that the very same list instance is active, not just equal contents.
            Assert.Same(Get(spawner, list), Get(spawner, "directions"));
            Assert.Equal(spawnTime, Get(spawner, "spawnTime"));
        }
        Assert.True(spawner.gameStarted);
    }

    [Fact]
    public void EachShopItemEquipsWhenOwnedAndElseShowsItsPrice()
    {
        Start();
        ShopManager shop = Find<ShopManager>();
        for (int n = 1; n <= 24; n++)
        {
            // Item 1 skips the price check and is equipped directly.
            if (n > 1)
            {
                Set(GameManager.instance, "wep" + n, false);
                shop.ItemClick(n);
                Assert.Equal("wep" + n, ((Image)Get(shop, "buyImage")).sprite.name);
                // Item 24 shows a fixed store price, while the others show GetCost.
                Assert.Equal(n == 24 ? "$0.99" : shop.GetCost(n).ToString(), ((Text)Get(shop, "buyText")).text);
                // Marking the item owned makes the next click equip it.
                Set(GameManager.instance, "wep" + n, true);
            }
            shop.ItemClick(n);
            Assert.Equal(n, GameManager.instance.currentWeapon);
            Assert.Equal("wep" + n, ((SpriteRenderer)Get(shop, "weaponSprite")).sprite.name);
        }
    }

    [Fact]
    public void AFreshInstallHasDefaultsAndASavedFlagStaysTrue()
    {
        Start();
        GameManager game = GameManager.instance;
        Assert.Equal((1, 0, 0.5f, 0.6f), (game.currentWeapon, game.money, game.sfxAudio.volume, game.musicSource.volume));
        Assert.True(game.wep2 && game.wep3 && !game.wep4);
        for (int n = 4; n <= 24; n++)
        {
            // Saving true, then saving false and loading, must still read true, so a saved unlock
            // is never lost.
            Set(game, "wep" + n, true);
            game.Save();
            Set(game, "wep" + n, false);
            game.Save();
            game.Load();
            Assert.True((bool)Get(game, "wep" + n));
        }
    }

    [Fact]
    public void HealStopsAtFullHpAndAtZeroEndsTheRun()
    {
        Start();
        UIManager ui = Find<UIManager>();
        // Healing 3 leaves HP at 5, so healing does not go above 5.
        ui.Heal(3);
        Assert.Equal(5f, Get(ui, "currentHp"));
        // Healing -7 from 5 would give -2, which ends at 0 and shows the game-over screen.
        ui.Heal(-7);
        Assert.Equal(0f, Get(ui, "currentHp"));
        Assert.Contains("gameOverScreen shown", Printed);
    }

    [Fact]
    public void AnUnknownProductIsCompletedButNotGranted()
    {
        Start();
        Assert.Equal(PurchaseProcessingResult.Complete, IAPManager.instance.ProcessPurchase(new PurchaseEventArgs(new Product("other"))));
        Assert.Contains("ProcessPurchase: FAIL. Unrecognized product: 'other'", Printed);
        Assert.False(GameManager.instance.wep24);
    }

    [Fact]
    public void NothingIsBoughtOrRestoredBeforeTheStoreIsInitialized()
    {
        Start();
        // Nulling the static controller leaves the store uninitialized, so buying and restoring
        // each print "Not Initialized" once.
        Set(typeof(IAPManager), "myStoreController", null);
        IAPManager.instance.BuyProductID(Scenes.AdBreaker);
        IAPManager.instance.RestorePurchases();
        Assert.Equal(2, Printed.Split('\n').Count(l => l == "Not Initialized"));
        Assert.DoesNotContain("Purchasing product", Printed);
    }
}

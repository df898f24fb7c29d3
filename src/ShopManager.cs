/*
 * Runs a 24-slot weapon shop. It reads and writes the unlock flags wep2 to wep24 and currentWeapon
 * on the GameManager singleton. ItemClick sends a slot press to Equip when the slot is unlocked,
 * and slot 1 always counts as unlocked. Otherwise the press goes to Buy, which opens the purchase
 * panel with the slot's price and picture and stores the slot in itemSelected. BuyItem later acts
 * on that stored slot: slot 24 is handed to IAPManager, while the others are checked against
 * money, charged through UIManager, flagged as unlocked and equipped. With saving on, Equip swaps
 * the player's weapon sprite, records and saves the choice, then calls CheckUnlocks to repaint
 * every slot background.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All weapon data is addressed by a slot number from 1 to 24, and the same number picks the
/// background, the sprite, the unlock flag and the price.
/// </summary>
public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Picture shown inside the purchase panel. Buy sets it to the sprite of the slot being bought,
    /// so it is stale until Buy runs.
    /// </summary>
    [SerializeField] private Image buyImage;

 /// <summary>
 /// One background image per shop slot, with backN belonging to weapon N. CheckUnlocks sets both
 /// the sprite and the tint of each one.
 /// </summary>
 [SerializeField]
 private Image back1,
        back2,
        back3,
        back4,
        back5,
        back6,
        back7,
        back8,
        back9,
        back10,
        back11,
        back12,
        back13,
        back14,
        back15,
        back16,
        back17,
        back18,
        back19,
        back20,
        back21,
        back22,
        back23,
 back24;

    /// <summary>
    /// Weapon sprites indexed like the slots. Equip copies one onto the player's weaponSprite, and
    /// Buy copies one onto buyImage, though Buy has no case for wep1.
    /// </summary>
    [SerializeField]
    private Sprite wep1,
        wep2,
        wep3,
        wep4,
        wep5,
        wep6,
        wep7,
        wep8,
        wep9,
        wep10,
        wep11,
        wep12,
        wep13,
        wep14,
        wep15,
        wep16,
        wep17,
        wep18,
        wep19,
        wep20,
        wep21,
        wep22,
        wep23,
        wep24;

    /// <summary>
    /// The three background looks a slot can have. Available and unavailable slots are both tinted
    /// grey, and only the equipped slot is drawn white, so the sprite alone tells locked from
    /// unlocked.
    /// </summary>
    [SerializeField]
    private Sprite back_unavailable,
        back_available,
        back_equipped;

    /// <summary>
    /// Shown and hidden as a pair: Buy turns buyScreen on and confirm off, and goToShop does the
    /// reverse. The two should never be visible together after either call.
    /// </summary>
    [SerializeField] private GameObject buyScreen, confirm;
    /// <summary>
    /// Renderer that shows the currently held weapon. Equip changes only its sprite.
    /// </summary>
    [SerializeField] private SpriteRenderer weaponSprite;

    /// <summary>
    /// Used only to charge a purchase, by passing the negated price to UpdateMoney.
    /// </summary>
    [SerializeField] private UIManager ui;

    /// <summary>
    /// Price label in the purchase panel. Buy fills it from GetCost, except for slot 24, where it
    /// is overwritten with a fixed price string.
    /// </summary>
    [SerializeField] private Text buyText;
    /// <summary>
    /// Written by Buy and read by BuyItem, which takes no argument. If BuyItem runs before any Buy,
    /// it acts on slot 1: cost 0, no flag is set, and weapon 1 is equipped.
    /// </summary>
    private int itemSelected = 1; // available by default

    // Start is called before the first frame update
    void Start()
    {
        // CheckUnlocks reads GameManager.instance right away, so that singleton must already be
        // assigned when this Start runs.
        CheckUnlocks(); // this is used to set the correct state of the shop
    }

    // quite a lot of work for the game
    // so I made a function out of it
    private void CheckUnlocks()
    {
        // Slot 1 has no unlock flag, so it is painted as available unconditionally.
        back1.sprite = back_available;
        // Grey is the resting tint for both available and unavailable slots. Only the equipped
        // pass further down switches a slot to white.
        back1.color = Color.grey;

        // Each of these blocks repaints one slot from its flag. For example, wep2 false gives
        // back2 the back_unavailable sprite, and true gives back_available. Every slot is reset
        // here, so a slot that was equipped before loses its highlight.
        if(GameManager.instance.wep2)
        {
            back2.sprite = back_available;
            back2.color = Color.grey;
        }

        else
        {
            // The tint is set in both branches so that a slot previously drawn white by the
            // equipped pass goes back to grey.
            back2.sprite = back_unavailable;
            back2.color = Color.grey;
        }

        if(GameManager.instance.wep3)
        {
            back3.sprite = back_available;
            back3.color = Color.grey;
        }

        else
        {
            back3.sprite = back_unavailable;
            back3.color = Color.grey;
        }

        if(GameManager.instance.wep4)
        {
            back4.sprite = back_available;
            back4.color = Color.grey;
        }

        else
        {
            back4.sprite = back_unavailable;
            back4.color = Color.grey;
        }

        if(GameManager.instance.wep5)
        {
            back5.sprite = back_available;
            back5.color = Color.grey;
        }

        else
        {
            back5.sprite = back_unavailable;
            back5.color = Color.grey;
        }

        if(GameManager.instance.wep6)
        {
            back6.sprite = back_available;
            back6.color = Color.grey;
        }

        else
        {
            back6.sprite = back_unavailable;
            back6.color = Color.grey;
        }

        if(GameManager.instance.wep7)
        {
            back7.sprite = back_available;
            back7.color = Color.grey;
        }

        else
        {
            back7.sprite = back_unavailable;
            back7.color = Color.grey;
        }

        if(GameManager.instance.wep8)
        {
            back8.sprite = back_available;
            back8.color = Color.grey;
        }

        else
        {
            back8.sprite = back_unavailable;
            back8.color = Color.grey;
        }

        if(GameManager.instance.wep9)
        {
            back9.sprite = back_available;
            back9.color = Color.grey;
        }

        else
        {
            back9.sprite = back_unavailable;
            back9.color = Color.grey;
        }

        if(GameManager.instance.wep10)
        {
            back10.sprite = back_available;
            back10.color = Color.grey;
        }

        else
        {
            back10.sprite = back_unavailable;
            back10.color = Color.grey;
        }

        if(GameManager.instance.wep11)
        {
            back11.sprite = back_available;
            back11.color = Color.grey;
        }

        else
        {
            back11.sprite = back_unavailable;
            back11.color = Color.grey;
        }

        if(GameManager.instance.wep12)
        {
            back12.sprite = back_available;
            back12.color = Color.grey;
        }

        else
        {
            back12.sprite = back_unavailable;
            back12.color = Color.grey;
        }

        if(GameManager.instance.wep13)
        {
            back13.sprite = back_available;
            back13.color = Color.grey;
        }

        else
        {
            back13.sprite = back_unavailable;
            back13.color = Color.grey;
        }

        if(GameManager.instance.wep14)
        {
            back14.sprite = back_available;
            back14.color = Color.grey;
        }

        else
        {
            back14.sprite = back_unavailable;
            back14.color = Color.grey;
        }

        if(GameManager.instance.wep15)
        {
            back15.sprite = back_available;
            back15.color = Color.grey;
        }

        else
        {
            back15.sprite = back_unavailable;
            back15.color = Color.grey;
        }

        if(GameManager.instance.wep16)
        {
            back16.sprite = back_available;
            back16.color = Color.grey;
        }

        else
        {
            back16.sprite = back_unavailable;
            back16.color = Color.grey;
        }

        if(GameManager.instance.wep17)
        {
            back17.sprite = back_available;
            back17.color = Color.grey;
        }

        else
        {
            back17.sprite = back_unavailable;
            back17.color = Color.grey;
        }

        if(GameManager.instance.wep18)
        {
            back18.sprite = back_available;
            back18.color = Color.grey;
        }

        else
        {
            back18.sprite = back_unavailable;
            back18.color = Color.grey;
        }

        if(GameManager.instance.wep19)
        {
            back19.sprite = back_available;
            back19.color = Color.grey;
        }

        else
        {
            back19.sprite = back_unavailable;
            back19.color = Color.grey;
        }

        if(GameManager.instance.wep20)
        {
            back20.sprite = back_available;
            back20.color = Color.grey;
        }

        else
        {
            back20.sprite = back_unavailable;
            back20.color = Color.grey;
        }

        if(GameManager.instance.wep21)
        {
            back21.sprite = back_available;
            back21.color = Color.grey;
        }

        else
        {
            back21.sprite = back_unavailable;
            back21.color = Color.grey;
        }

        if (GameManager.instance.wep22)
        {
            back22.sprite = back_available;
            back22.color = Color.grey;
        }
        else
        {
            back22.sprite = back_unavailable;
            back22.color = Color.grey;
        }

        // Slot 23 follows the same rule as the others. Its unlock comes from BuyItem like any
        // coin-priced slot.
        if(GameManager.instance.wep23)
        {
            back23.sprite = back_available;
            back23.color = Color.grey;
        }

        else
        {
            back23.sprite = back_unavailable;
            back23.color = Color.grey;
   }

        // Slot 24's flag is never set in this class. BuyItem sends that slot to IAPManager
        // instead, so its flag has to come from elsewhere on the GameManager.
        if(GameManager.instance.wep24)
        {
            back24.sprite = back_available;
            back24.color = Color.grey;
        }
        else
        {
            back24.sprite = back_unavailable;
            back24.color = Color.grey;
        }

        // This pass must run after the reset above so that it overrides exactly one slot. For
        // example, currentWeapon 5 gives back5 the equipped sprite and a white tint, while back1
        // to back4 keep their grey state. A currentWeapon outside 1 to 24 highlights no slot.
        if(GameManager.instance.currentWeapon == 1)
        {
            back1.sprite = back_equipped;
            back1.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 2)
        {
            back2.sprite = back_equipped;
            back2.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 3)
        {
            back3.sprite = back_equipped;
            back3.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 4)
        {
            back4.sprite = back_equipped;
            back4.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 5)
        {
            back5.sprite = back_equipped;
            back5.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 6)
        {
            back6.sprite = back_equipped;
            back6.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 7)
        {
            back7.sprite = back_equipped;
            back7.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 8)
        {
            back8.sprite = back_equipped;
            back8.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 9)
        {
            back9.sprite = back_equipped;
            back9.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 10)
        {
            back10.sprite = back_equipped;
            back10.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 11)
        {
            back11.sprite = back_equipped;
            back11.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 12)
        {
            back12.sprite = back_equipped;
            back12.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 13)
        {
            back13.sprite = back_equipped;
            back13.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 14)
        {
            back14.sprite = back_equipped;
            back14.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 15)
        {
            back15.sprite = back_equipped;
            back15.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 16)
        {
            back16.sprite = back_equipped;
            back16.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 17)
        {
            back17.sprite = back_equipped;
            back17.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 18)
        {
            back18.sprite = back_equipped;
            back18.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 19)
        {
            back19.sprite = back_equipped;
            back19.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 20)
        {
            back20.sprite = back_equipped;
            back20.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 21)
        {
            back21.sprite = back_equipped;
            back21.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 22)
        {
            back22.sprite = back_equipped;
            back22.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 23)
        {
            back23.sprite = back_equipped;
            back23.color = Color.white;
        }

        else if(GameManager.instance.currentWeapon == 24)
        {
            back24.sprite = back_equipped;
            back24.color = Color.white;
        }
    }

    /// <summary>
    /// Entry point for a slot press, given the slot number. An unlocked slot is equipped at once,
    /// and a locked one opens the purchase panel through Buy.
    /// </summary>
    public void ItemClick(int wepNumber)
    {
        // Slot 1 skips any flag check and is always equipped, which matches CheckUnlocks painting
        // it as available.
        if(wepNumber == 1)
        {
            Equip(wepNumber);
        }

        // Each test matches a single value, so at most one branch runs for any number, whether or
        // not it is chained with else. Numbers outside 1 to 24 do nothing.
        if(wepNumber == 2)
        {
            if(GameManager.instance.wep2)
            {
                Equip(wepNumber);
            }
            else
            {
                // A locked slot only opens the panel. Nothing is charged until BuyItem is called.
                Buy(wepNumber);
            }
        }

        else if(wepNumber == 3)
        {
            if(GameManager.instance.wep3)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 4)
        {
            if(GameManager.instance.wep4)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 5)
        {
            if(GameManager.instance.wep5)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 6)
        {
            if(GameManager.instance.wep6)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 7)
        {
            if(GameManager.instance.wep7)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 8)
        {
            if(GameManager.instance.wep8)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 9)
        {
            if(GameManager.instance.wep9)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 10)
        {
            if(GameManager.instance.wep10)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 11)
        {
            if(GameManager.instance.wep11)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 12)
        {
            if(GameManager.instance.wep12)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 13)
        {
            if(GameManager.instance.wep13)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 14)
        {
            if(GameManager.instance.wep14)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 15)
        {
            if(GameManager.instance.wep15)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 16)
        {
            if(GameManager.instance.wep16)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 17)
        {
            if(GameManager.instance.wep17)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 18)
        {
            if(GameManager.instance.wep18)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 19)
        {
            if(GameManager.instance.wep19)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 20)
        {
            if(GameManager.instance.wep20)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 21)
        {
            if(GameManager.instance.wep21)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 22)
        {
            if(GameManager.instance.wep22)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 23)
        {
            if(GameManager.instance.wep23)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }

        if(wepNumber == 24)
        {
            if(GameManager.instance.wep24)
            {
                Equip(wepNumber);
            }
            else
            {
                Buy(wepNumber);
            }
        }
    }

 /// <summary>
 /// Shows weapon wepNumber on the player and returns to the shop view. With saving false, it only
 /// changes the sprite and the panels: no sound plays, currentWeapon is left alone, nothing is
 /// saved and the backgrounds are not repainted.
 /// </summary>
 public void Equip(int wepNumber, bool saving = true)
    {
        // A number outside 1 to 24 leaves the sprite unchanged, but the rest of the method still
        // runs. With saving true, currentWeapon then takes that number and CheckUnlocks highlights
        // no slot.
        if(wepNumber == 1)
        {
            weaponSprite.sprite = wep1;
        }

        else if(wepNumber == 2)
        {
            weaponSprite.sprite = wep2;
        }

        else if(wepNumber == 3)
        {
            weaponSprite.sprite = wep3;
        }

        else if(wepNumber == 4)
        {
            weaponSprite.sprite = wep4;
        }

        else if(wepNumber == 5)
        {
            weaponSprite.sprite = wep5;
        }
        else if(wepNumber == 6)
        {
            weaponSprite.sprite = wep6;
        }
        else if(wepNumber == 7)
        {
            weaponSprite.sprite = wep7;
        }
        else if(wepNumber == 8)
        {
            weaponSprite.sprite = wep8;
        }
        else if(wepNumber == 9)
        {
            weaponSprite.sprite = wep9;
        }
        else if(wepNumber == 10)
        {
            weaponSprite.sprite = wep10;
        }
        else if(wepNumber == 11)
        {
            weaponSprite.sprite = wep11;
        }
        else if(wepNumber == 12)
        {
            weaponSprite.sprite = wep12;
        }
        else if(wepNumber == 13)
        {
            weaponSprite.sprite = wep13;
        }
        else if(wepNumber == 14)
        {
            weaponSprite.sprite = wep14;
        }
        else if(wepNumber == 15)
        {
            weaponSprite.sprite = wep15;
        }
        else if(wepNumber == 16)
        {
            weaponSprite.sprite = wep16;
        }
        else if(wepNumber == 17)
        {
            weaponSprite.sprite = wep17;
        }
        else if(wepNumber == 18)
        {
            weaponSprite.sprite = wep18;
        }
        else if(wepNumber == 19)
        {
            weaponSprite.sprite = wep19;
        }
        else if(wepNumber == 20)
        {
            weaponSprite.sprite = wep20;
        }
        else if(wepNumber == 21)
        {
            weaponSprite.sprite = wep21;
        }
        else if(wepNumber == 22)
        {
            weaponSprite.sprite = wep22;
        }
        else if(wepNumber == 23)
        {
            weaponSprite.sprite = wep23;
        } else if(wepNumber == 24)
        {
            weaponSprite.sprite = wep24;
        }

        // Runs on both paths, so equipping always closes the purchase panel and shows confirm.
        goToShop();
        if(saving)
        {
            GameManager.instance.PlaySound("equip");
            // The new value is stored before Save so that Save runs with it in place. It is also
            // stored before CheckUnlocks, so the white highlight moves from the old slot to the
            // new one.
            GameManager.instance.currentWeapon = wepNumber;
            GameManager.instance.Save();
            // Repainting here also picks up an unlock flag that BuyItem set just before calling
            // Equip.
            CheckUnlocks();
        }
    }

    /// <summary>
    /// Opens the purchase panel for one slot without changing any unlock state. ItemClick only
    /// sends slots 2 to 24 here, which is why no slot 1 case exists.
    /// </summary>
    private void Buy(int wepNumber)
    {
        // Plays the click sound whether or not the player can afford the slot. The money check
        // happens later, in BuyItem.
        GameManager.instance.PlaySound("click");
        // Stored for BuyItem, which is triggered separately and reads no argument.
        itemSelected = wepNumber;
        confirm.SetActive(false);
        buyScreen.SetActive(true);
       
        // For example, slot 13 shows 120 and slot 19 shows 180. Slot 24 first shows GetCost's
        // fallback of 10000 and is overwritten a few lines below.
        buyText.text = GetCost(wepNumber).ToString();

        // A number with no case here leaves buyImage showing whatever sprite it last held.
        if (wepNumber == 2)
        {
            buyImage.sprite = wep2;
        }
        else if (wepNumber == 3)
        {
            buyImage.sprite = wep3;
        }

        else if (wepNumber == 4)
        {
            buyImage.sprite = wep4;
        }

        else if(wepNumber == 5)
        {
            buyImage.sprite = wep5;
        }
        else if(wepNumber == 6)
        {
            buyImage.sprite = wep6;
        }
        else if(wepNumber == 7)
        {
            buyImage.sprite = wep7;
        }
        else if(wepNumber == 8)
        {
            buyImage.sprite = wep8;
        }
        else if(wepNumber == 9)
        {
            buyImage.sprite = wep9;
        }
        else if(wepNumber == 10)
        {
            buyImage.sprite = wep10;
        }
        else if(wepNumber == 11)
        {
            buyImage.sprite = wep11;
        }
        else if(wepNumber == 12)
        {
            buyImage.sprite = wep12;
        }
        else if(wepNumber == 13)
        {
            buyImage.sprite = wep13;
        }
        else if(wepNumber == 14)
        {
            buyImage.sprite = wep14;
        }
        else if(wepNumber == 15)
        {
            buyImage.sprite = wep15;
        }
        else if(wepNumber == 16)
        {
            buyImage.sprite = wep16;
        }
        else if(wepNumber == 17)
        {
            buyImage.sprite = wep17;
        }
        else if(wepNumber == 18)
        {
            buyImage.sprite = wep18;
        }
        else if(wepNumber == 19)
        {
            buyImage.sprite = wep19;
        }
        else if(wepNumber == 20)
        {
            buyImage.sprite = wep20;
        }
        else if(wepNumber == 21)
        {
            buyImage.sprite = wep21;
        }
        else if(wepNumber == 22)
        {
            buyImage.sprite = wep22;
        }
        else if(wepNumber == 23)
        {
            buyImage.sprite = wep23;
        }
        else if(wepNumber == 24)
        {
            buyImage.sprite = wep24;
            // Slot 24 is priced as a fixed string instead of a coin amount, which matches BuyItem
            // sending it to IAPManager.
            buyText.text = "$0.99";
        }
    }

    /// <summary>
    /// Closes the purchase panel and shows confirm. Equip and BuyItem call it too, so after a
    /// purchase it runs twice in a row, once directly and once inside Equip.
    /// </summary>
    public void goToShop()
    {
        buyScreen.SetActive(false);
        confirm.SetActive(true);
    }

    /// <summary>
    /// Completes the purchase of itemSelected. The only ways out are the in-app purchase hand-off
    /// for slot 24, a "fail" sound with no changes when money is short, or charging, unlocking and
    /// equipping the slot.
    /// </summary>
    public void BuyItem()
    {
        // This branch skips the money check, the unlock flag, the charge and the equip step. It
        // passes a fixed product ID to IAPManager and returns with the panel still open.
        if(itemSelected == 24)
        {
            IAPManager.instance.BuyProductID("com.welnerex.shieldbreaker.adbreaker");
            return;
        }
        // The comparison is strict. For slot 2, which costs 50, money of 50 passes and 49 fails.
        // On failure the panel stays open and no state changes.
        if(GameManager.instance.money < GetCost(itemSelected))
        {
            GameManager.instance.PlaySound("fail");
            return;
        }

        // Sets the one flag that matches the slot. Slot 1 has no flag and matches nothing, so
        // buying it only charges 0 and equips it.
        if (itemSelected == 2)
        {
            GameManager.instance.wep2 = true;
        }

        else if (itemSelected == 3)
        {
            GameManager.instance.wep3 = true;
        }

        else if (itemSelected == 4)
        {
            GameManager.instance.wep4 = true;
        }

        else if(itemSelected == 5)
        {
            GameManager.instance.wep5 = true;
        }
        else if(itemSelected == 6)
        {
            GameManager.instance.wep6 = true;
        }
        else if(itemSelected == 7)
        {
            GameManager.instance.wep7 = true;
        }
        else if(itemSelected == 8)
        {
            GameManager.instance.wep8 = true;
        }
        else if(itemSelected == 9)
        {
            GameManager.instance.wep9 = true;
        }
        else if(itemSelected == 10)
        {
            GameManager.instance.wep10 = true;
        }
        else if(itemSelected == 11)
        {
            GameManager.instance.wep11 = true;
        }
        else if(itemSelected == 12)
        {
            GameManager.instance.wep12 = true;
        }
        else if(itemSelected == 13)
        {
            GameManager.instance.wep13 = true;
        }
        else if(itemSelected == 14)
        {
            GameManager.instance.wep14 = true;
        }
        else if(itemSelected == 15)
        {
            GameManager.instance.wep15 = true;
        }
        else if(itemSelected == 16)
        {
            GameManager.instance.wep16 = true;
        }
        else if(itemSelected == 17)
        {
            GameManager.instance.wep17 = true;
        }
        else if(itemSelected == 18)
        {
            GameManager.instance.wep18 = true;
        }
        else if(itemSelected == 19)
        {
            GameManager.instance.wep19 = true;
        }
        else if(itemSelected == 20)
        {
            GameManager.instance.wep20 = true;
        }
        else if(itemSelected == 21)
        {
            GameManager.instance.wep21 = true;
        }
        else if(itemSelected == 22)
        {
            GameManager.instance.wep22 = true;
        }
        else if(itemSelected == 23)
        {
            GameManager.instance.wep23 = true;
        }

        // The flag is already set at this point, so the save and repaint inside Equip below see
        // the slot as unlocked.
        GameManager.instance.PlaySound("buy");
        // The charge is the negated price: slot 8 passes -100 and slot 22 passes -250. GetCost is
        // called again here rather than reusing the amount checked above, so both calls must
        // return the same value.
        ui.UpdateMoney(-GetCost(itemSelected), true);
        goToShop();
        // Uses the default saving of true, so the purchase ends with the new weapon recorded as
        // current, saved and highlighted.
        Equip(itemSelected);
    }

 /// <summary>
 /// Price table for coin-bought slots, with the price never falling as the slot number rises. Slot
 /// 1 costs 0, slots 2 to 4 cost 50, slots 5 to 7 cost 80, slots 8 to 12 cost 100, slots 13 to 15
 /// cost 120, slots 16 and 17 cost 150, and slots 18 to 23 step up from 160 to 250.
 /// </summary>
 public int GetCost(int wepNumber)
    {
        if (wepNumber == 1)
        {
            return 0;
        }
        else if (wepNumber == 2)
        {
            return 50;
        }

        else if (wepNumber == 3)
        {
            return 50;
        }

        else if (wepNumber == 4)
        {
            return 50;
        }

        else if (wepNumber == 5)
        {
            return 80;
        }
        else if (wepNumber == 6)
        {
            return 80;
        }
        else if (wepNumber == 7)
        {
            return 80;
        }
        else if (wepNumber == 8)
        {
            return 100;
        }
        else if (wepNumber == 9)
        {
            return 100;
        }
        else if (wepNumber == 10)
        {
            return 100;
        }
        else if (wepNumber == 11)
        {
            return 100;
        }
        else if (wepNumber == 12)
        {
            return 100;
        }
        else if (wepNumber == 13)
        {
            return 120;
        }
        else if (wepNumber == 14)
        {
            return 120;
        }
        else if (wepNumber == 15)
        {
            return 120;
        }
        else if (wepNumber == 16)
        {
            return 150;
        }
        else if (wepNumber == 17)
        {
            return 150;
        }
        else if (wepNumber == 18)
        {
            return 160;
        }
        else if (wepNumber == 19)
        {
            return 180;
        }
        else if (wepNumber == 20)
        {
            return 200;
        }
        else if (wepNumber == 21)
        {
            return 220;
        }
        else if (wepNumber == 22)
        {
            return 250;
        }
        else if (wepNumber == 23)
        {
            return 250;
        }
        // Every number not listed above lands here, including 24, 0 and negatives. For slot 24
        // this value is replaced on the label by Buy and never reached in BuyItem, which returns
        // before the money check.
        return 10000;
    }

}

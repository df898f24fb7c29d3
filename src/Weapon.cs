/*
 * Makes the weapon draggable: pressing on it picks it up, it follows the pointer each frame and
 * turns toward a reference point, and releasing it drops it. Holding the weapon unpauses the game
 * and dropping it pauses the game, so play runs only while it is held; before the game starts,
 * pickup and drop also slide the main menu out and back in. UIManager toggles canPickup around
 * overlays and forces drops on death. It also calls StartAlpha when mana fills, which runs a
 * twelve-second mode flagged through GameManager.inAlpha. Start shows the sprite for the saved
 * weapon number.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    /// <summary>
    /// Sprites for weapon numbers 1 to 24, matched to GameManager.currentWeapon in Start.
    /// </summary>
    [SerializeField] Sprite wep1;
    [SerializeField] Sprite wep2;
    [SerializeField] Sprite wep3;
    [SerializeField] Sprite wep4;
    [SerializeField] Sprite wep5;
    [SerializeField] Sprite wep6;
    [SerializeField] Sprite wep7;
    [SerializeField] Sprite wep8;
    [SerializeField] Sprite wep9;
    [SerializeField] Sprite wep10;
    [SerializeField] Sprite wep11;
    [SerializeField] Sprite wep12;
    [SerializeField] Sprite wep13;
    [SerializeField] Sprite wep14;
    [SerializeField] Sprite wep15;
    [SerializeField] Sprite wep16;
    [SerializeField] Sprite wep17;
    [SerializeField] Sprite wep18;
    [SerializeField] Sprite wep19;
    [SerializeField] Sprite wep20;
    [SerializeField] Sprite wep21;
    [SerializeField] Sprite wep22;
    [SerializeField] Sprite wep23;
    [SerializeField] Sprite wep24;


    [SerializeField] Transform weaponMiddlePoint;
    [SerializeField] SpriteRenderer weaponSprite;
    [SerializeField] float strength;
    [SerializeField] UIManager ui;
    [SerializeField] ParticleSystem part;
    [SerializeField] ShopManager shop;

    /// <summary>
    /// True from a successful press until the next drop; Update moves the weapon only while it is
    /// set.
    /// </summary>
    bool pickedup;

    public bool gameStarted;
    /// <summary>
    /// UIManager clears this while overlays or the continue and game-over screens are up; it blocks
    /// pickup and unforced drops.
    /// </summary>
    public bool canPickup = true;


    // Start is called before the first frame update
    void Start()
    {
        // Picks the sprite for the saved weapon number; a number outside 1 to 24 leaves the sprite
        // assigned in the scene.
        if (GameManager.instance.currentWeapon == 1)
        {
            weaponSprite.sprite = wep1;
        }
        else if (GameManager.instance.currentWeapon == 2)
        {
            weaponSprite.sprite = wep2;
        }
        else if (GameManager.instance.currentWeapon == 3)
        {
            weaponSprite.sprite = wep3;
        }
        else if (GameManager.instance.currentWeapon == 4)
        {
            weaponSprite.sprite = wep4;
        }
        else if (GameManager.instance.currentWeapon == 5)
        {
            weaponSprite.sprite = wep5;
        }
        else if (GameManager.instance.currentWeapon == 6)
        {
            weaponSprite.sprite = wep6;
        }
        else if (GameManager.instance.currentWeapon == 7)
        {
            weaponSprite.sprite = wep7;
        }
        else if (GameManager.instance.currentWeapon == 8)
        {
            weaponSprite.sprite = wep8;
        }
        else if (GameManager.instance.currentWeapon == 9)
        {
            weaponSprite.sprite = wep9;
        }
        else if (GameManager.instance.currentWeapon == 10)
        {
            weaponSprite.sprite = wep10;
        }
        else if (GameManager.instance.currentWeapon == 11)
        {
            weaponSprite.sprite = wep11;
        }
        else if (GameManager.instance.currentWeapon == 12)
        {
            weaponSprite.sprite = wep12;
        }
        else if (GameManager.instance.currentWeapon == 13)
        {
            weaponSprite.sprite = wep13;
        }
        else if (GameManager.instance.currentWeapon == 14)
        {
            weaponSprite.sprite = wep14;
        }
        else if (GameManager.instance.currentWeapon == 15)
        {
            weaponSprite.sprite = wep15;
        }
        else if (GameManager.instance.currentWeapon == 16)
        {
            weaponSprite.sprite = wep16;
        }
        else if (GameManager.instance.currentWeapon == 17)
        {
            weaponSprite.sprite = wep17;
        }
        else if (GameManager.instance.currentWeapon == 18)
        {
            weaponSprite.sprite = wep18;
        }
        else if (GameManager.instance.currentWeapon == 19)
        {
            weaponSprite.sprite = wep19;
        }
        else if (GameManager.instance.currentWeapon == 20)
        {
            weaponSprite.sprite = wep20;
        }
        else if (GameManager.instance.currentWeapon == 21)
        {
            weaponSprite.sprite = wep21;
        }
        else if (GameManager.instance.currentWeapon == 22)
        {
            weaponSprite.sprite = wep22;
        }
        else if (GameManager.instance.currentWeapon == 23)
        {
            weaponSprite.sprite = wep23;
        }
        else if (GameManager.instance.currentWeapon == 24)
        {
            weaponSprite.sprite = wep24;
        }
        // Passes the saved weapon number to the shop's Equip.
        shop.Equip(GameManager.instance.currentWeapon, false);
    }

    private void OnMouseDown()
    {
        if (canPickup)
        {
            Debug.Log("weapon picked up");
            GameManager.instance.paused = false;
            // Held scale is 0.8 against 0.7 when dropped, so the weapon visibly enlarges while
            // held.
            transform.localScale = new Vector3(0.8f, 0.8f, 1);
            pickedup = true;
            // Before the game starts, picking up hides the menu; during play it only plays the
            // start sound.
            if (!gameStarted)
            {
                ui.MoveMenu(false);
                GameManager.instance.PlaySound("pickup");
            }
            else
            {
                GameManager.instance.PlaySound("start");
            }
        }        
    }

    private void OnMouseUp()
    {
        // Releasing is an unforced drop, so it is ignored while pickup is disabled.
        DropWeapon();
    }

    public void DropWeapon(bool force = false)
    {
        // force lets UIManager drop the weapon even after it has set canPickup false.
        if (canPickup || force)
        {
            
            GameManager.instance.PlaySound("drop");
            Debug.Log("weapon dropped");
            // Dropping always pauses the game; only a new pickup in OnMouseDown unpauses it.
            GameManager.instance.paused = true;
            transform.localScale = new Vector3(0.7f, 0.7f, 1);
            pickedup = false;
            if (!gameStarted)
            {
                ui.MoveMenu(true);
            }
        }        
    }

    private void Update()
    {
        if (!pickedup)
        {
            return;
        }
        // Converting to Vector2 drops z, so the weapon sits at z 0 under the pointer.
        Vector2 mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = mousepos;
        // dir becomes the vector from the weapon to weaponMiddlePoint, flattened to the XY plane.
        Vector3 dir = weaponMiddlePoint.transform.position;
        dir.z = 0;
        dir.x -= transform.position.x;
        dir.y -= transform.position.y;

        // A middle point straight to the right gives dir (1,0), an angle of 0 and a z rotation of
        // 90 degrees; one straight above gives 90 and a rotation of 180.
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle + 90));
    }

    public void StartAlpha()
    {
        GameManager.instance.inAlpha = true;
        part.Play();
        // Invoke finds StopAlpha by its name, so renaming that method keeps the mode from ending.
        // Each call schedules its own stop, so a second start within 12 s is ended by the first
        // call's timer.
        Invoke("StopAlpha", 12f);
    }

    void StopAlpha()
    {
        GameManager.instance.inAlpha = false;
        part.Stop();
    }
}

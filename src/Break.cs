/*
 * Drives one falling shield that the player breaks by dragging a collider across it in a required
 * direction. Each frame the shield moves down and grows until it breaks or drops below y = -3, and
 * an unbroken shield reaching that point costs one hit point. Trigger enter and exit record where
 * the colliding object started and ended. On exit the swipe is sorted into one of eight direction
 * strings. In normal mode it must match the required direction; in "any" or alpha mode it becomes
 * the direction. A break splits the shield into masked halves, flings its child bodies, levels up
 * the spawner and grants the shield's reward.
 */
using UnityEngine;

public class Break : MonoBehaviour
{
    [SerializeField]
    private Sprite horizontal_top, horizontal_bottom, vertical_left, vertical_right, diagonal_bot_right, diagonal_bot_left, diagonal_top_right, diagonal_top_left;
    [SerializeField]
    private Sprite arrow_up, arrow_left, arrow_right, arrow_topleft, arrow_topright, arrow_botleft, arrow_botright;
    [SerializeField]
    private Sprite golden_shield, health_shield, mana_shield;
    [SerializeField]
    private SpriteRenderer shield, broken_shield1, broken_shield2, broken1_arrow, broken2_arrow;
    [SerializeField]
    private SpriteMask mask1, mask2;
    [SerializeField]
    private SpriteRenderer arrow;
    [SerializeField]
    private bool start;
    [SerializeField]
    private float forceMin = 180, forceMax = 240;
    /// <summary>
    /// Point the break force pushes pieces away from. Its x is 0, so the random factor that
    /// BreakThis applies to x leaves the point at (0, -7).
    /// </summary>
    private Vector2 middleShieldPos = new Vector2(0, -7);
    /// <summary>
    /// Required swipe: one of the eight strings that CalculateDirection produces, or "any" to
    /// accept whatever swipe comes. ShieldSpawner sets it right after instantiation, before Start
    /// runs.
    /// </summary>
    public string direction;
    /// <summary>
    /// Set once the shield has broken, so a later fall past the bottom removes it without costing
    /// health.
    /// </summary>
    private bool broken;
    /// <summary>
    /// Reward flags are checked in the order gold, health, mana, and only the first true one counts
    /// in both Start and BreakThis.
    /// </summary>
    public bool gold, health, mana;
    private Vector2 startPos, endPos;
    void Start()
    {
        // With "any", no arrow or mask sprites are chosen here; UpdateMasks picks the masks once
        // the swipe is known.
        if (direction != "any")
            InitMasks();
        if(gold)
        {
            shield.sprite = golden_shield;
            broken_shield1.sprite = golden_shield;
            broken_shield2.sprite = golden_shield;
        }
        else if(health)
        {
            shield.sprite = health_shield;
            broken_shield1.sprite = health_shield;
            broken_shield2.sprite = health_shield;
        }
        else if(mana)
        {
            shield.sprite = mana_shield;
            broken_shield1.sprite = mana_shield;
            broken_shield2.sprite = mana_shield;
        }
    }
    void Update()
    {
        // While the game is paused the shield neither moves nor grows.
        if(!GameManager.instance.paused)
        {
            // A shield with start set stays in place and is never removed by falling, but a swipe
            // can still break it.
            if (start)
                return;
            // Movement is per frame and not scaled by frame time: 0.1 along the local down axis,
            // plus 0.008 added to each scale axis.
            transform.Translate(new Vector3(0, -0.1f, 0));
            transform.localScale = new Vector2(transform.localScale.x + 0.008f, transform.localScale.y + 0.008f);
            if (transform.position.y < -3)
            {
                // Only an unbroken shield deals damage at the bottom; a broken one is just
                // removed.
                if (!broken)
                {
                    FindObjectOfType<UIManager>().TakeDamage(1);
                    broken = true;
                }
                Destroy(gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("trigger");
        // The entering collider's position becomes the swipe start; if several colliders enter,
        // only the latest one counts.
        startPos = collision.transform.position;
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        endPos = collision.transform.position;
        // In "any" mode or alpha mode the swipe itself sets the direction and breaks the shield
        // once a direction is found. Otherwise the swipe must match the preset direction.
        if(direction == "any" || GameManager.instance.inAlpha)
        {
            CalculateDirection();
            // If the swipe moved one unit or less on both axes, direction keeps its old value, so
            // an "any" shield stays whole.
            if(direction != "any")
            {
                UpdateMasks();
                BreakThis();
            }
        }
        else
        {
            // A wrong or too short swipe only plays the fail sound. The shield keeps falling and
            // can be swiped again.
            if(GetSwipe())
                BreakThis();
            else
                GameManager.instance.PlaySound("fail");
        }
    }

    /// <summary>
    /// Turns the start-to-end movement into one of eight direction strings, ignoring one unit or
    /// less of movement per axis. Example: start (0, 2) and end (0.5, -1) give a y drop of 3 and an
    /// x change of 0.5, so vertical is -1, horizontal is 0 and the result is "t-b". No movement on
    /// either axis leaves direction unchanged.
    /// </summary>
    void CalculateDirection()
    {
        float horizontal = 0, vertical = 0;
        if (startPos.y > endPos.y + 1)
        {
            vertical = -1;
        }
        else if (startPos.y < endPos.y - 1)
        {
            vertical = 1;
        }
        if (startPos.x > endPos.x + 1)
        {
            horizontal = -1;
        }
        else if (startPos.x < endPos.x - 1)
        {
            horizontal = 1;
        }
        if (vertical == 0)
        {
            if (horizontal == 0)
            {
            }
            else if (horizontal == -1)
            {
                Debug.Log("horizontal: right > left");
                direction = "r-l";
            }     
            else if (horizontal == 1)
            {
                Debug.Log("horizontal: left > right");
                direction = "l-r";
            }      
        }
        else if (vertical == -1)
        {
            if (horizontal == 0)
            {
                Debug.Log("vertical: top > bottom");
                direction = "t-b";
            }
            else if (horizontal == -1)
            {
                Debug.Log("top right > bottom left");
                direction = "tr-bl";
            }
            else if (horizontal == 1)
            {
                Debug.Log("top left > bottom right");
                direction = "tl-br";
            }
        }
        else if (vertical == 1)
        {
            if (horizontal == 0)
            {
                Debug.Log("vertical: bottom > top");
                direction = "b-t";
            }
            else if (horizontal == -1)
            {
                Debug.Log("bottom right > top left");
                direction = "br-tl";
            }
            else if (horizontal == 1)
            {
                Debug.Log("bottom left > top right");
                direction = "bl-tr";
            }
        }
    }

    /// <summary>
    /// Uses the same classification as CalculateDirection but only reports whether the swipe equals
    /// the required direction, without changing it. A move of one unit or less on both axes returns
    /// false.
    /// </summary>
    public bool GetSwipe()
    {
        float horizontal = 0, vertical = 0;
        if (startPos.y > endPos.y + 1)
        {
            vertical = -1;
        }
        else if (startPos.y < endPos.y - 1)
        {
            vertical = 1;
        }
        if (startPos.x > endPos.x + 1)
        {
            horizontal = -1;
        }
        else if (startPos.x < endPos.x - 1)
        {
            horizontal = 1;
        }
        if (vertical == 0)
        {
            if (horizontal == 0)
            {
            }
            else if (horizontal == -1)
            {
                if (direction == "r-l")
                    return true;
            }
            else if (horizontal == 1)
            {
                if (direction == "l-r")
                    return true;
            }
        }
        else if (vertical == -1)
        {
            if (horizontal == 0)
            {
                if (direction == "t-b")
                    return true;
            }
            else if (horizontal == -1)
            {
                if (direction == "tr-bl")
                    return true;
            }
            else if (horizontal == 1)
            {
                if (direction == "tl-br")
                    return true;
            }
        }
        else if (vertical == 1)
        {
            if (horizontal == 0)
            {
                if (direction == "b-t")
                    return true;
            }
            else if (horizontal == -1)
            {
                if (direction == "br-tl")
                    return true;
            }
            else if (horizontal == 1)
            {
                if (direction == "bl-tr")
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Picks the pair of mask sprites that split the shield along the swipe line. Each direction
    /// shares a pair with its reverse, and any value not tested above falls to the last pair.
    /// </summary>
    void UpdateMasks()
    {
        if(direction == "t-b" || direction == "b-t")
        {
            mask1.sprite = vertical_left;
            mask2.sprite = vertical_right;
        }
        else if(direction == "l-r" || direction == "r-l")
        {
            mask1.sprite = horizontal_top;
            mask2.sprite = horizontal_bottom;
        }
        else if (direction == "tr-bl" || direction == "bl-tr")
        {
            mask1.sprite = diagonal_top_left;
            mask2.sprite = diagonal_bot_right;
        }
        else
        {
            mask1.sprite = diagonal_top_right;
            mask2.sprite = diagonal_bot_left;
        }
    }

    /// <summary>
    /// Sets the masks for the preset direction and shows a matching arrow on the whole shield and
    /// on both broken halves.
    /// </summary>
    void InitMasks()
    {
        if (direction == "b-t")
        {
            mask1.sprite = vertical_left;
            mask2.sprite = vertical_right;
            arrow.sprite = arrow_up;
            broken1_arrow.sprite = arrow_up;
            broken2_arrow.sprite = arrow_up;
        }
        else if (direction == "l-r")
        {
            mask1.sprite = horizontal_top;
            mask2.sprite = horizontal_bottom;
            arrow.sprite = arrow_right;
            broken1_arrow.sprite = arrow_right;
            broken2_arrow.sprite = arrow_right;
        }
        else if (direction == "r-l")
        {
            mask1.sprite = horizontal_top;
            mask2.sprite = horizontal_bottom;
            arrow.sprite = arrow_left;
            broken1_arrow.sprite = arrow_left;
            broken2_arrow.sprite = arrow_left;
        }
        else if (direction == "tr-bl")
        {
            mask1.sprite = diagonal_top_left;
            mask2.sprite = diagonal_bot_right;
            arrow.sprite = arrow_botleft;
            broken1_arrow.sprite = arrow_botleft;
            broken2_arrow.sprite = arrow_botleft;
        }
        else if (direction == "bl-tr")
        {
            mask1.sprite = diagonal_top_left;
            mask2.sprite = diagonal_bot_right;
            arrow.sprite = arrow_topright;
            broken1_arrow.sprite = arrow_topright;
            broken2_arrow.sprite = arrow_topright;
        }
        else if (direction == "tl-br")
        {
            mask1.sprite = diagonal_top_right;
            mask2.sprite = diagonal_bot_left;
            arrow.sprite = arrow_botright;
            broken1_arrow.sprite = arrow_botright;
            broken2_arrow.sprite = arrow_botright;
        }
        else if (direction == "br-tl")
        {
            mask1.sprite = diagonal_top_right;
            mask2.sprite = diagonal_bot_left;
            arrow.sprite = arrow_topleft;
            broken1_arrow.sprite = arrow_topleft;
            broken2_arrow.sprite = arrow_topleft;
        }

    }

    /// <summary>
    /// Swaps the whole shield for its two masked halves. Hiding the renderer and disabling the
    /// collider stop further trigger events on it, and the arrow is hidden.
    /// </summary>
    void BreakThis()
    {
        broken = true;
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        arrow.gameObject.SetActive(false);
        mask1.gameObject.SetActive(true);
        mask2.gameObject.SetActive(true);
        // Every Rigidbody2D under this object is pushed away from middlePos. Example: a piece at
        // (1, 2) is offset (1, 9) from (0, -7). Times a factor between 180 and 240, say 200, that
        // gives a force of (200, 1800), plus a torque between -60 and 60.
        Rigidbody2D[] rb = GetComponentsInChildren<Rigidbody2D>();
        foreach (Rigidbody2D r in rb)
        {
            Vector2 currentPos = r.transform.position;
            Vector2 middlePos = new Vector2(middleShieldPos.x * Random.Range(-forceMax/3, forceMax/3), middleShieldPos.y);
            Vector2 forceVectors = (currentPos - middlePos) * Random.Range(forceMin, forceMax) ;
            float forceRandom = Random.Range(-forceMin/3, forceMin/3);
            r.AddTorque(forceRandom);
            r.AddForce(forceVectors);
        }
        // Each break counts one level; level 1 starts the game, and later levels change the spawn
        // settings.
        FindObjectOfType<ShieldSpawner>().LevelUp();
        // Gold adds one coin, health heals one, mana calls GetMana, and a plain shield only plays
        // the hit sound.
        if(gold)
        {
            FindObjectOfType<UIManager>().UpdateMoney(1,true);
            GameManager.instance.PlaySound("hit");
        }
        else if (health)
        {
            FindObjectOfType<UIManager>().Heal(1);
            GameManager.instance.PlaySound("heal");
        }
        else if (mana)
        {
            FindObjectOfType<UIManager>().GetMana();
            GameManager.instance.PlaySound("heal");
        }
        else
        {
            GameManager.instance.PlaySound("hit");
        }
    }
}

// The host's part of the scenes: no scene file can be written here, so the game's two scenes and its
// prefabs are built in code, with their serialized fields set as the scene would set them. Every
// Sprite and AudioClip field gets a blank placeholder named after the field.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The product that ShopManager.BuyItem asks the store for.
    /// </summary>
    public const string AdBreaker = "com.welnerex.shieldbreaker.adbreaker";

    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// Registers the scenes, loads scene 0 and runs frames until preload has loaded SampleScene.
    /// </summary>
    public static void Start()
    {
        Engine.AddScene("preload", Preload);
        Engine.AddScene("SampleScene", SampleScene);
        SceneManager.LoadScene(0);
        for (int i = 0; i < 100 && SceneManager.GetActiveScene().name != "SampleScene"; i++)
        {
            Engine.Frame();
        }
    }

    static void Preload()
    {
        var manager = new GameObject("GameManager");
        GameManager game = Add<GameManager>(manager);
        Add<AdManager>(manager);
        game.sfxAudio = manager.AddComponent<AudioSource>();
        game.musicSource = manager.AddComponent<AudioSource>();
        Add<preload>(new GameObject("preload"));
    }

    static void SampleScene()
    {
        UIManager ui = Add<UIManager>(new GameObject("UIManager"));
        Set(ui, "dk_ad", HouseAd("dk_ad"));
        Set(ui, "topple_ad", HouseAd("topple_ad"));
        var myAds = new GameObject("myAds");
        Set(ui, "myAds", myAds.AddComponent<RectTransform>());
        Animator title = Part<Animator>(ui, "title");
        title.gameObject.AddComponent<Image>();
        Add<titleSwitcher>(title.gameObject);
        foreach (string hud in new[] { "barrels", "chains", "hpObj", "coinPurse", "manaObj" })
        {
            Part<Animator>(ui, hud);
        }
        Part<Image>(ui, "hp", Field<Animator>(ui, "hpObj").transform);
        Part<Image>(ui, "mana", Field<Animator>(ui, "manaObj").transform).fillAmount = 0;
        Part<Text>(ui, "points").gameObject.SetActive(false);
        Part<Text>(ui, "money", Field<Animator>(ui, "coinPurse").transform);
        GoldPopper popper = Part<GoldPopper>(ui, "gpop");
        foreach (string gold in new[] { "gold1", "gold2", "gold3" })
        {
            Part<Animator>(popper, gold, popper.transform);
        }
        GameObject shopScreen = Screen(ui, "shopScreen");
        Screen(ui, "gameOverScreen");
        Screen(ui, "continueScreen");
        GameObject settingScreen = Screen(ui, "settingScreen");
        Part<Slider>(ui, "music", settingScreen.transform);
        Part<Slider>(ui, "sfx", settingScreen.transform);
        Set(ui, "startShield", Engine.Prefab(Shield("startShield", true)));

        ShopManager shop = Add<ShopManager>(new GameObject("ShopManager"));
        for (int i = 1; i <= 24; i++)
        {
            Part<Image>(shop, "back" + i, shopScreen.transform);
        }
        GameObject buyScreen = Screen(shop, "buyScreen", shopScreen.transform);
        Part<Image>(shop, "buyImage", buyScreen.transform);
        Part<Text>(shop, "buyText", buyScreen.transform);
        Set(shop, "confirm", Make<Image>("confirm", shopScreen.transform).gameObject);
        Set(shop, "ui", ui);

        var held = new GameObject("weapon");
        held.transform.position = new Vector3(0, -4, 0);
        held.transform.localScale = new Vector3(0.7f, 0.7f, 1);
        Weapon weapon = Add<Weapon>(held);
        held.AddComponent<BoxCollider2D>();
        held.AddComponent<Rigidbody2D>();
        Set(weapon, "part", held.AddComponent<ParticleSystem>());
        Set(shop, "weaponSprite", Part<SpriteRenderer>(weapon, "weaponSprite", held.transform));
        var middle = new GameObject("weaponMiddlePoint");
        middle.transform.position = new Vector3(0, -7, 0);
        Set(weapon, "weaponMiddlePoint", middle.transform);
        Set(weapon, "ui", ui);
        Set(weapon, "shop", shop);

        var spawnPoint = new GameObject("ShieldSpawner");
        spawnPoint.transform.position = new Vector3(0, 5, 0);
        ShieldSpawner spawner = Add<ShieldSpawner>(spawnPoint);
        Set(spawner, "shield", Engine.Prefab(Shield("shield", false)));
        Set(spawner, "ui", ui);
        spawner.goldenChance = 20;
        string[] straight = { "b-t", "l-r", "r-l" };
        string[] diagonal = { "tr-bl", "bl-tr", "tl-br", "br-tl" };
        for (int i = 1; i <= 12; i++)
        {
            Set(spawner, "d" + i, straight.Concat(diagonal.Take(i / 2)).ToList());
        }
        Shield("startShield", true);

        IAPManager store = Add<IAPManager>(new GameObject("IAPManager"));
        store.products = new[] { new IAPManager.productInfo { productID = AdBreaker, isConsumable = false } };
        Add<PlayGames>(new GameObject("PlayGames"));
        Add<nicnaclink>(new GameObject("nicnaclink"));
    }

    /// <summary>
    /// A shield: its renderer, a 2x2 box and Break; the arrow; two inactive masks, each holding a
    /// broken half with its arrow. The start shield takes any direction and does not fall.
    /// </summary>
    static GameObject Shield(string name, bool start)
    {
        var root = new GameObject(name);
        SpriteRenderer look = root.AddComponent<SpriteRenderer>();
        look.sprite = new Sprite("shield");
        root.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        Break shield = Add<Break>(root);
        Set(shield, "shield", look);
        Set(shield, "start", start);
        shield.direction = start ? "any" : null;
        Part<SpriteRenderer>(shield, "arrow", root.transform);
        for (int i = 1; i <= 2; i++)
        {
            SpriteMask mask = Part<SpriteMask>(shield, "mask" + i, root.transform);
            mask.gameObject.SetActive(false);
            SpriteRenderer half = Part<SpriteRenderer>(shield, "broken_shield" + i, mask.transform);
            half.sprite = look.sprite;
            half.gameObject.AddComponent<Rigidbody2D>();
            Part<SpriteRenderer>(shield, "broken" + i + "_arrow", half.transform);
        }
        return root;
    }

    /// <summary>
    /// A house ad prefab: its picture, kill, an inactive close button and its own link.
    /// </summary>
    static GameObject HouseAd(string name)
    {
        var ad = new GameObject(name);
        ad.AddComponent<Image>().sprite = new Sprite(name);
        kill closing = Add<kill>(ad);
        Screen(closing, "closeButton", ad.transform);
        Set(closing, "androidLink", "https://ads.example/" + name);
        return Engine.Prefab(ad);
    }

    /// <summary>
    /// An inactive panel with its image, set into owner's field of that name.
    /// </summary>
    static GameObject Screen(Component owner, string field, Transform parent = null)
    {
        GameObject panel = Make<Image>(field, parent).gameObject;
        panel.SetActive(false);
        Set(owner, field, panel);
        return panel;
    }

    /// <summary>
    /// A child object named after owner's field, holding a new T that the field points at.
    /// </summary>
    static T Part<T>(Component owner, string field, Transform parent = null) where T : Component, new()
    {
        T component = Make<T>(field, parent);
        Set(owner, field, component);
        return component;
    }

    static T Make<T>(string name, Transform parent) where T : Component, new()
    {
        var part = new GameObject(name);
        if (parent != null)
        {
            part.transform.SetParent(parent);
            part.transform.position = parent.position;
        }
        return Add<T>(part);
    }

    static T Add<T>(GameObject owner) where T : Component, new()
    {
        T component = owner.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(Fields).Where(f => component is MonoBehaviour))
        {
            if (f.FieldType == typeof(Sprite))
            {
                f.SetValue(component, new Sprite(f.Name));
            }
            else if (f.FieldType == typeof(AudioClip))
            {
                f.SetValue(component, new AudioClip(f.Name));
            }
        }
        return component;
    }

    static T Field<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, Fields).GetValue(owner);
    }

    static void Set(object owner, string field, object value)
    {
        owner.GetType().GetField(field, Fields).SetValue(owner, value);
    }
}

// The two scenes, built in code as the Unity editor would have saved them (../shared/SCENES.md).
// Art and sounds are blank named objects.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>StartMenu is build index 0, Game is 1.</summary>
    public static void Register()
    {
        Host.AddScene("StartMenu", StartMenu);
        Host.AddScene("Game", Game);
    }

    public static void StartMenu()
    {
        SoundManager sound = MakeSoundManager();
        var menu = new GameObject("Menu").AddComponent<StartMenu_ButtonFunctions>();
        GameObject background = Ui("Background", null);
        background.AddComponent<Image>();
        background.AddComponent<ChangeBack>().BackGrounds = new[] { NewSprite("day"), NewSprite("night") };
        GameObject panelObject = Ui("Open_Panel", null);
        var panel = panelObject.AddComponent<Open_Panel>();
        panel.PlayBtn = NewImage("PlayBtn", panelObject.transform);
        panel.MoreBtn = NewImage("MoreBtn", panelObject.transform);
        panel.SoundBtn = NewImage("SoundBtn", panelObject.transform);
        panel.no = NewImage("no", panel.SoundBtn.transform).gameObject;
        panel.startMenu = menu;
        sound.toggleSound = panel.SoundBtn.gameObject.AddComponent<ToggleSound>();
        sound.toggleSound.soundButton = panel.SoundBtn;
        sound.toggleSound.soundOn = NewSprite("soundOn");
        sound.toggleSound.soundOff = NewSprite("soundOff");
    }

    public static void Game()
    {
        MakeSoundManager();
        var controller = new GameObject("GameController").AddComponent<GameController>();
        var background = new GameObject("Background").AddComponent<Renderer>();
        background.sharedMaterial = new Material { name = "Background" };
        background.gameObject.AddComponent<BackgroundScroller>().scrollSpeed = 0.1f;
        var buttons = new GameObject("Buttons").AddComponent<Game_ButtonFunctions>();

        GameObject explosion = Asset("Explosion", typeof(DestroyExp));
        GameObject coinText = Asset("CoinText");
        coinText.AddComponent<TextMesh>();
        GameObject coin = Asset("Coin", typeof(gold));
        coin.tag = "Coin";
        coin.GetComponent<SpriteRenderer>().color = Color.yellow;
        AddCollider(coin, 0.6f, 0.6f, true);
        var obstacles = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            obstacles[i] = Asset(i < 3 ? "Bird" + i : "Box", typeof(Rigidbody2D));
            obstacles[i].tag = i < 3 ? "Obstacle" : "Box";
            AddCollider(obstacles[i], 1, 0.8f, i == 3);
            var obstacle = obstacles[i].AddComponent<Obstacle>();
            obstacle.speed = 4;
            obstacle.explision = explosion;
        }

        var playerObject = new GameObject("Player", typeof(SpriteRenderer), typeof(Rigidbody2D)) { tag = "Player" };
        AddCollider(playerObject, 1, 1, false);
        Make("shield", playerObject.transform, typeof(SpriteRenderer));
        var player = playerObject.AddComponent<Player>();
        player.speed = 12;
        player.deadSound = new AudioClip { name = "dead" };
        player.coinSound = new AudioClip { name = "coin" };
        player.ChangeSound = new AudioClip { name = "change" };
        player.explosion = explosion;
        player.coinText = coinText;

        foreach (var (name, y) in new[] { ("RopeTop", 4.5f), ("RopeBottom", -4.5f) })
        {
            var rope = new GameObject(name) { tag = "Rope" };
            rope.transform.position = new Vector3(0, y);
            AddCollider(rope, 20, 0.5f, false);
        }
        AddCollider(new GameObject("Boundary", typeof(BoundaryForDestroy)), 22, 12, true);
        var coinSpawner = new GameObject("CoinSpawner").AddComponent<CoinSpawner>();
        coinSpawner.coin = coin;
        coinSpawner.yPosition = 3;
        var obstacleSpawner = new GameObject("ObstacleSpawner").AddComponent<ObstacleSpawner>();
        obstacleSpawner.obstacle = obstacles;
        obstacleSpawner.spawnValue = new SpawnValue { yPosition = 3, xPosition = new[] { -9f, 9f } };
        obstacleSpawner.spawnWait = 1;

        Transform canvas = Ui("Canvas", null).transform;
        player.text = NewText("Hint", canvas, "Tap to start");
        controller.scoreText = NewText("Score", canvas, "0");
        GameObject gamePanelObject = Ui("Game_Panel", canvas), pause = Ui("Pause_Panel", canvas), shop = Ui("ShopPanel", canvas), over = Ui("GameOver_Panel", canvas);

        var gamePanel = gamePanelObject.AddComponent<Game_Panel>();
        gamePanel.PauseBtn = NewImage("PauseBtn", gamePanelObject.transform);
        gamePanel.ShopBtn = NewImage("ShopBtn", gamePanelObject.transform);
        gamePanel.AddCoin = NewImage("AddCoin", gamePanelObject.transform);
        (gamePanel.PausePanel, gamePanel.ShopPanel, gamePanel.gameCon) = (pause, shop, controller);
        player.StoreBtn = gamePanel.ShopBtn.gameObject;

        var pausePanel = pause.AddComponent<Pause_Panel>();
        foreach (string button in new[] { "BackBtn", "ReplayBtn", "MusicBtn", "MoreBtn" })
            typeof(Pause_Panel).GetField(button).SetValue(pausePanel, NewImage(button, pause.transform));
        pause.SetActive(false);

        var shopPanel = shop.AddComponent<ShopPanel>();
        player.shop = shopPanel;
        shopPanel.CloseBtn = NewImage("CloseBtn", shop.transform);
        shopPanel.LeftText = NewText("Left", shop.transform);
        shopPanel.player = playerObject;
        shopPanel.init = new GoodInfo[8];
        Sprite[] looks = { NewSprite("worn"), NewSprite("bought") };
        for (int i = 0; i < 8; i++)
        {
            GameObject good = Ui("Good" + i, shop.transform);
            GoodInfo info = shopPanel.init[i] = good.AddComponent<GoodInfo>();
            (info.number, info.price, info.sprites) = (i, 10 * i, looks);
            Image buy = NewImage("buy", good.transform);
            NewText("Text", buy.transform);
            NewText("Price", buy.transform);
            NewImage("bird", Ui("Image", good.transform).transform).sprite = NewSprite(i.ToString());
            typeof(ShopPanel).GetField("Buy" + i).SetValue(shopPanel, buy);
        }

        var overPanel = over.AddComponent<GameOver_Panel>();
        overPanel.ReplayBtn = NewImage("AgainBtn", over.transform);
        overPanel.StoreBtn = NewImage("VideoBtn", over.transform);
        overPanel.huiStore = NewSprite("grey");
        overPanel.BestScore = NewText("Best", over.transform);
        overPanel.CurrentScore = controller.gameoverScoreText = NewText("Current", over.transform);
        controller.gameOverPanel = over;
        over.SetActive(false);

        GameObject tip = Ui("Panel_Tip", canvas);
        Set(tip.AddComponent<Panel_Tip>(), "_tip", NewText("Text", tip.transform));

        GameObject jumpTip = Ui("JumpTip", null);
        Host.MarkPrefab(jumpTip);
        var model = jumpTip.AddComponent<Model_JumpTip>();
        Set(model, "_image", NewImage("Image", jumpTip.transform));
        Set(model, "_num", NewText("Num", jumpTip.transform));
        var jumpPanel = Ui("Panel_JumpTip", canvas).AddComponent<Panel_JumpTip>();
        Set(jumpPanel, "_gold", NewSprite("gold"));
        Set(jumpPanel, "_jumpTip", model);
    }

    static SoundManager MakeSoundManager()
    {
        var sound = new GameObject("SoundManager", typeof(AudioSource), typeof(AudioSource)).AddComponent<SoundManager>();
        sound.efxSource = sound.GetComponent<AudioSource>();
        return sound;
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = parent;
        return go;
    }

    static GameObject Ui(string name, Transform parent) => Make(name, parent, typeof(RectTransform));

    /// <summary>A prefab asset with a sprite of its own name.</summary>
    static GameObject Asset(string name, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.AddComponent<SpriteRenderer>().sprite = NewSprite(name);
        Host.MarkPrefab(go);
        return go;
    }

    static void AddCollider(GameObject go, float width, float height, bool trigger)
    {
        var collider = go.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
    }

    static Sprite NewSprite(string name) => new Sprite { name = name };

    static Image NewImage(string name, Transform parent) => Ui(name, parent).AddComponent<Image>();

    static Text NewText(string name, Transform parent, string text = "")
    {
        var label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A private [SerializeField], set as Unity's loader does.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}

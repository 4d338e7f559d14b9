// The engine's part that scene files would do: builds the objects of scenes 0 (main menu), 1
// (levels menu) and 2 (the game) with the fields the editor would set. No scene files are written;
// textures, sprites, materials and clips are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const int Width = 800, Height = 480;

    /// <summary>
    /// What the engine does at launch: the screen's size, then scene 0.
    /// </summary>
    public static void Start()
    {
        Screen.SetResolution(Width, Height, true);
        Engine.sceneBuilder = Build;
        Application.LoadLevel(0);
    }

    static void Build(int n)
    {
        if (n == 0)
        {
            new GameObject("Camera").AddComponent<gMenu>();
        }
        else if (n == 1)
        {
            BuildLevelsMenu();
        }
        else
        {
            BuildGame();
        }
    }

    static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent);
        return o.AddComponent<T>();
    }

    static void BuildLevelsMenu()
    {
        gLevels levels = new GameObject("Camera").AddComponent<gLevels>();
        levels.blocked = new Sprite();
        levels.star = new Sprite[5];
        for (int i = 0; i < 5; i++)
            levels.star[i] = new Sprite();
        levels.btn = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            Transform b = Make<Image>("Level" + (i + 1)).transform;
            Make<Image>("Image", b);
            Make<Text>("Text", b);
            levels.btn[i] = b.gameObject;
        }
        levels.load = new GameObject("Loading");
        levels.load.SetActive(false);

        gMenuBuy buy = new GameObject("Store").AddComponent<gMenuBuy>();
        buy.store = buy.gameObject.AddComponent<RectTransform>();
        buy.btn = new Image[4];
        Text[] inf = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            buy.btn[i] = Make<Image>("Up" + (i + 1), buy.transform);
            inf[i] = Make<Text>("Info", buy.btn[i].transform);
        }
        buy.inf1 = inf[0];
        buy.inf2 = inf[1];
        buy.inf3 = inf[2];
        buy.inf4 = inf[3];
        buy.UP = new int[] { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };
        buy.score = Make<Text>("Score", buy.transform);
    }

    static void BuildGame()
    {
        // First, so that a touch is given to its control before the controls update.
        new GameObject("TouchController").AddComponent<TouchController>();

        GameObject car = new GameObject("Car") { tag = "Player" };
        car.transform.position = new Vector3(0, 1, 0);
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        CarController controller = car.AddComponent<CarController>();
        rotate wheels = car.AddComponent<rotate>();
        wheels.wheels = new GameObject[] { new GameObject("WheelBack"), new GameObject("WheelFront") };
        foreach (GameObject w in wheels.wheels)
            w.transform.SetParent(car.transform);
        Make<ghead>("Head", car.transform).gameObject.AddComponent<Collider>();

        GameObject camera = new GameObject("Camera");
        camera.AddComponent<AudioSource>();
        camera.AddComponent<gFollower>().obj = car.transform;
        gGame game = camera.AddComponent<gGame>();
        PedalLeft left = camera.AddComponent<PedalLeft>();
        left.ButtonSize = 0.3f;
        left.OffSet = 0.05f;
        left.BottomPadding = 0.05f;
        PedalRight right = camera.AddComponent<PedalRight>();
        right.ButtonSize = 0.3f;
        right.OffSet = 0.05f;
        right.BottomPadding = 0.05f;

        game.car = controller;
        game.player = car;
        game.moveUp = 20;
        game.moveDown = 10;
        game.txtScore = Make<Text>("Score");
        game.darksky = new Material();
        game.lightsky = new Material();
        game.Clouds = new Material();
        game.dirlight = Make<Light>("Light");
        game.projector = new GameObject("Projector");
        new GameObject("Fara");
        new GameObject("faraf");
        Make<AudioSource>("SoundCoin");
        game.screenGame = new GameObject("ScreenGame");
        game.screenPause = new GameObject("ScreenPause");
        game.screenWin = new GameObject("ScreenWin");
        game.screenLose = new GameObject("ScreenLose");
        game.screenPause.SetActive(false);
        game.screenWin.SetActive(false);
        game.screenLose.SetActive(false);

        game.cdist = Make<gCarDist>("Progress");
        game.cdist.ci = Make<RectTransform>("Marker", game.cdist.transform);
        game.cdist.car = car.transform;

        // Ten levels, each longer than the last, with a coin halfway.
        GameObject effect = Engine.Prefab("CoinAdder");
        effect.AddComponent<gCoinAdder>();
        game.level = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            GameObject level = Engine.Prefab("Level" + (i + 1));
            float length = 30 + 10 * i;
            new GameObject("p_start").transform.SetParent(level.transform);
            GameObject end = new GameObject("p_end");
            end.transform.position = new Vector3(0, 0, length);
            end.transform.SetParent(level.transform);
            gCoin coin = Make<gCoin>("Coin", level.transform);
            coin.transform.position = new Vector3(0, 1, length / 2);
            coin.coinAdder = effect;
            game.level[i] = level;
        }
    }
}

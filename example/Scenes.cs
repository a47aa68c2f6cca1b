// The scenes the code names, built as the Unity editor would load them: only the objects and
// fields the scripts use. Art and sounds are blank placeholders named after what they stand for.
using System.Reflection;
using EndlessManager;
using HopIn;
using OnefallGames;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Clearing first lets Register run again without doubling the list. Each scene's build
        // index is its place in this list.
        Engine.ClearScenes();
        Engine.AddScene("MainMenu1", MainMenu1);
        Engine.AddScene("LevelSelection", LevelSelection);
        // Levels 1 to 50 take build indices 2 to 51, so MainMenu2 is 52, SampleScene 53,
        // GameStart1 54 and game3 59. Every level uses the same Level builder, so the level scenes
        // differ only in name.
        for (int i = 1; i <= 50; i++) Engine.AddScene(i.ToString(), Level);
        Engine.AddScene("MainMenu2", MainMenu2);
        Engine.AddScene("SampleScene", SampleScene);
        // The game box's start scenes and its other games are outside this code: only what
        // Service and the classes written for it look up.
        Engine.AddScene("GameStart1", GameStart);
        Engine.AddScene("GameStart2", GameStart);
        Engine.AddScene("Main", MainScene);
        Engine.AddScene("Gameplay", Gameplay);
        Engine.AddScene("game2", Game2);
        Engine.AddScene("game3", Game3);
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        // Objects made with active false start hidden. EndBuild does not wake their scripts until
        // they are activated, because Engine.Wake skips anything inactive in the hierarchy.
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();
    static Button Btn(string name, GameObject parent) => Obj(name, parent).AddComponent<Button>();
    static AudioClip Clip(string name) => new AudioClip { name = name };
    /// <summary>
    /// The ParticleSystem is copied with each instance of the prefab, which lets Show report the
    /// particle colour of the confetti or the explosion.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var prefab = Engine.Asset(name);
        prefab.AddComponent<ParticleSystem>();
        return prefab;
    }

    // A private [SerializeField], as the editor sets it.
    static void Serialized(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);

    static void MainMenu1()
    {
        // Every builder puts Service on an object named Main Camera, because
        // AndroidJavaObject.Call sends each answer to GameObject.Find("Main Camera"). A scene
        // without that object gets no answers.
        Obj("Main Camera").AddComponent<Service>();
        var canvas = Obj("Canvas");
        canvas.AddComponent<MMCanvas>().banner = Obj("Banner", canvas);
        var music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<BGMusic>();
        Obj("ScreenShot").AddComponent<takeScreenShot>();
    }

    static void LevelSelection()
    {
        Obj("Main Camera").AddComponent<Service>();
        var canvas = Obj("Canvas");
        var selection = canvas.AddComponent<LSCanvas>();
        selection.locked = new Sprite { name = "locked" };
        selection.unlocked = new Sprite { name = "unlocked" };
        // Made with a RectTransform rather than by Obj, so that its transform is a RectTransform
        // and the cast below holds.
        var page = new GameObject("LevelPage", typeof(RectTransform));
        page.transform.parent = canvas.transform;
        selection.levelPage = (RectTransform)page.transform;
        // Fifty slots are filled in order: levels[0] is Level1 and levels[49] is Level50. Each
        // gets an Image, a Button, a LevelButton and a child Text.
        selection.levels = new GameObject[50];
        for (int i = 0; i < 50; i++)
        {
            var level = selection.levels[i] = Obj("Level" + (i + 1), page);
            level.AddComponent<Image>();
            level.AddComponent<Button>();
            level.AddComponent<LevelButton>();
            Label("Text", level);
        }
    }

    static void Level()
    {
        var camera = Obj("Main Camera");
        camera.transform.position = new Vector3(0, 6, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<QCameraFollow>();
        camera.AddComponent<Service>();

        var ui = Obj("ButtonCanvas", null, "ButtonCanvas");
        var buttons = ui.AddComponent<QButtonCanvas>();
        ui.AddComponent<QDiamondCoins>();
        buttons.levelNumber = Label("LevelNumber", ui);
        buttons.CoinShowText = Label("CoinText", ui);
        // Both panels start hidden. VideoBtn1 and CommentBtn1 sit in the lose panel, so click
        // reports them as not clickable until that panel is shown.
        buttons.losePanel = Obj("LosePanel", ui, active: false);
        buttons.winPanel = Obj("WinPanel", ui, active: false);
        buttons.VideoBtn = Btn("VideoBtn", ui);
        buttons.CommentBtn = Btn("CommentBtn", ui);
        buttons.VideoBtn1 = Btn("VideoBtn1", buttons.losePanel);
        buttons.CommentBtn1 = Btn("CommentBtn1", buttons.losePanel);
        // These are pressed and released with the down and up commands.
        Obj("leftButton", ui).AddComponent<LeftButton>();
        Obj("rightButton", ui).AddComponent<RightButton>();

        var sound = Obj("Sound");
        sound.AddComponent<AudioSource>();
        var sounds = sound.AddComponent<Qsoundplay>();
        sounds.failed = Clip("failed");
        sounds.victory = Clip("victory");

        // The ball is tagged Player and given a Collider, so hit, stay and leave can name it as
        // the other object.
        var ball = Obj("Sphere", null, "Player");
        ball.transform.position = new Vector3(0, 1, 0);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<AudioSource>().clip = Clip("rolling");
        ball.AddComponent<TrailRenderer>();
        ball.AddComponent<Collider>();
        var movement = ball.AddComponent<QBallMovement>();
        movement.confetti = Prefab("Confetti");
        // The pickup sound object starts inactive, so its playOnAwake clip is not played while the
        // scene is built; Engine.Wake plays it only once the object is active.
        movement.getDiamondsound = Obj("DiamondSound", active: false);
        var pickup = movement.getDiamondsound.AddComponent<AudioSource>();
        pickup.clip = Clip("pickup");
        pickup.playOnAwake = true;

        var level = Obj("Level");
        // rotateSpeed is private, so it is set by reflection: 2 here, against 15 for ARotate in
        // SampleScene.
        Serialized(level.AddComponent<RotateObjects>(), "rotateSpeed", 2f);
        Obj("Floor", level).AddComponent<Collider>();
        // Goal is tagged Win. Both Goal and Floor need colliders so that a touch command can name
        // them as the other object.
        Obj("Goal", level, "Win").AddComponent<Collider>();
        var diamond = Obj("Diamond", level);
        diamond.transform.position = new Vector3(2, 1, 0);
        diamond.AddComponent<QDiamond_Appearance>().appearanceChance = 100;
        diamond.AddComponent<QGetDiamond>();
        diamond.AddComponent<Collider>();
        var piece = Obj("Piece", level);
        piece.AddComponent<Renderer>();
        // The piece gets three colours. The stripe, two levels below it through Holder, sets flag
        // instead of a colour list.
        piece.AddComponent<QRandomColor>().colors = new[] { Color.red, Color.green, Color.blue };
        var stripe = Obj("Stripe", Obj("Holder", piece));
        stripe.AddComponent<Renderer>();
        stripe.AddComponent<QRandomColor>().flag = true;
    }

    static void MainMenu2()
    {
        Obj("Main Camera").AddComponent<Service>();
        var canvas = Obj("Canvas");
        var menu = canvas.AddComponent<Menu>();
        menu.menu = Obj("Menu", canvas);
        // Loading starts hidden while the menu is shown.
        menu.loading = Obj("Loading", canvas, active: false);
        menu.ShopVideoBtn = Obj("ShopVideoBtn", canvas);
        var music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<Music>();
    }

    static void SampleScene()
    {
        var camera = Obj("Main Camera");
        // The camera's position equals the Offset given below, (0, 2, -10), which is where that
        // offset puts it over a player at the origin.
        camera.transform.position = new Vector3(0, 2, -10);
        camera.AddComponent<Service>();
        var follower = camera.AddComponent<CamFollower>();
        camera.AddComponent<AudioSource>();

        var player = Obj("Player", null, "Player");
        player.AddComponent<Player>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Collider>();
        follower.playerTrans = player.transform;
        follower.Offset = new Vector3(0, 2, -10);

        var world = Obj("World");
        Serialized(world.AddComponent<ARotate>(), "rotateSpeed", 15f);
        var obstacle = Obj("Obstacle", world);
        // The obstacle sits at (0, 4, 0) under the rotating World. Its explosion is a prefab and
        // its colour is red.
        obstacle.transform.position = new Vector3(0, 4, 0);
        obstacle.AddComponent<Collider>();
        var trigger = obstacle.AddComponent<ObstacleTrigger>();
        trigger.explosionPrefab = Prefab("Explosion");
        trigger.color = Color.red;
        var lift = Obj("Lift", world);
        lift.AddComponent<Animator>();
        lift.AddComponent<Lift>();
        lift.AddComponent<Collider>();
        var spinner = Obj("Spinner", world);
        spinner.AddComponent<Animator>();
        spinner.AddComponent<AnimDelay64>().delay = 1f;
        // FailZone stays a root at the origin, outside the rotating World.
        var fail = Obj("FailZone");
        fail.AddComponent<LevelFailScript>();
        fail.AddComponent<Collider>();

        var manager = Obj("GameManager");
        var game = manager.AddComponent<GameManager>();
        game.Player = player;
        game.mainCamera = camera;
        // AudioManager takes six clips, one per game sound, each a blank placeholder named after
        // the sound.
        var audio = manager.AddComponent<AudioManager>();
        audio.soundHop = Clip("hop");
        audio.soundGameOver = Clip("game over");
        audio.soundAcornPickup = Clip("acorn pickup");
        audio.soundInCircle = Clip("in circle");
        audio.soundBounce = Clip("bounce");
        audio.soundNewRecord = Clip("new record");
    }

    /// <summary>
    /// Shared by GameStart1 and GameStart2, so both start scenes hold the same objects.
    /// </summary>
    static void GameStart()
    {
        var camera = Obj("Main Camera");
        camera.AddComponent<Service>();
        var menu = camera.AddComponent<happyBallMainmenu>();
        var canvas = Obj("Canvas");
        menu.CoinShowText = Label("CoinText", canvas);
        menu.Game4Lock = Obj("Game4Lock", canvas);
        Obj("Information", canvas, active: false);
        // This chain runs five levels down from the canvas and can be reached with Engine.Lookup's
        // path form as Canvas/MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1. The
        // (Clone) ending matches the name Engine.Copy gives a root copy.
        var shop = Obj("MainMenuShop(Clone)", Obj("Shop", Obj("MainMenuBackground", canvas)));
        Obj("Buy1", Obj("Commodity1", shop));
    }

    static void MainScene()
    {
        Obj("Main Camera").AddComponent<Service>();
        var controller = Obj("Game Controller _ Canvas");
        controller.AddComponent<Game_Controller>();
        // Game_Controller.SetMenuFromPause looks up [GAMEOVER] and [MENU] with transform.Find on
        // itself, so both must stay its direct children under exactly these names.
        Obj("backbtn", Obj("[MENU]", controller));
        // The game-over panel and its replay button both start hidden.
        Obj("B_Replay", Obj("[GAMEOVER]", controller, active: false), active: false);
    }

    static void Gameplay()
    {
        Obj("Main Camera").AddComponent<Service>();
        var gameOver = Obj("GameOverUI", Obj("Canvas"));
        Obj("backBtn", gameOver);
        // The restart button starts hidden while the back button shows.
        Obj("RestartBtn", gameOver, active: false);
    }

    static void Game2()
    {
        Obj("Main Camera").AddComponent<Service>();
        var canvas = Obj("Canvas");
        Obj("backgame", canvas);
        Obj("gameOverMenu", canvas, active: false);
    }

    static void Game3()
    {
        Obj("Main Camera").AddComponent<Service>();
        // MenuManager sits on _ClassKeeper. GetVideoAfter writes the saved acorns into acornText,
        // and BtnCharacterChoose shows the CharacterChoose panel, which starts hidden.
        var keeper = Obj("_ClassKeeper").AddComponent<MenuManager>();
        var canvas = Obj("Canvas");
        keeper.acornText = Label("AcornText", canvas);
        keeper.characterChoose = Obj("CharacterChoose", canvas, active: false);
        Obj("BackButton", Obj("PanelGamePLay", canvas));
        Obj("PanelEnd", canvas, active: false);
    }
}

/*
 * Each test starts from scene 0, prepared fresh by the Play base, and drives it with text commands
 * through Run. It then checks named objects, saved PlayerPrefs, the active scene and how many
 * times a line was printed. Any printed exception fails the test when it is disposed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// MainMenu1, LevelSelection and the levels.
public class BallGameTests : Play
{
    /// <summary>
    /// Packs the sprite name, label text and interactability of the LevelN button into one tuple,
    /// so a single assert checks whether a level is locked or unlocked.
    /// </summary>
    static (string, string, bool) Level(int n) =>
        (Get<Image>("Level" + n).sprite.name, Obj("Level" + n).GetComponentInChildren<Text>().text, Get<Button>("Level" + n).interactable);

    [Fact]
    public void PlayOpensTheLevelSelection()
    {
        Run("send Canvas PlayButton", "step");
        Assert.Equal("LevelSelection", Scene);
    }

    [Theory]
    [InlineData("1", "GameStart1")]
    [InlineData("2", "GameStart2")]
    [InlineData("3", "MainMenu1")]
    public void LeavingTheMainMenuFollowsTheUIType(string type, string scene)
    {
        // Sound starts off so that the last assert shows only UI type 1 turns it back on.
        GlobalValue.AllSoundPlay = false;
        Run("answer get_UI_Type " + type, "send Canvas OnBackMain", "step");
        Assert.Equal(scene, Scene);
        // The UI type is asked exactly once, and leaving also removes the menu music and sets
        // gravity to -30.
        Assert.Equal(1, Said("android: get_UI_Type()"));
        Assert.False(BGMusic.instance);
        Assert.Equal(-30f, Physics.gravity.y);
        Assert.Equal(type == "1", GlobalValue.AllSoundPlay);
    }

    [Fact]
    public void TheBannerOpensTheStoreAndCloses()
    {
        Run("send Canvas Banner");
        Assert.Contains(output, l => l.StartsWith("url: https://play.google.com/"));
        Assert.False(Obj("Banner").activeSelf);
        Obj("Banner").SetActive(true);
        Run("send Canvas Close");
        Assert.False(Obj("Banner").activeSelf);
    }

    [Fact]
    public void TheSelectionShowsSavedProgress()
    {
        // Key "1" set to 1 unlocks levels 1 and 2. Level 3 shows the locked sprite and an empty
        // label, and clicking it loads no scene.
        PlayerPrefs.SetInt("1", 1);
        Run("load LevelSelection");
        Assert.Equal(("unlocked", "1", true), Level(1));
        Assert.Equal(("unlocked", "2", true), Level(2));
        Assert.Equal(("locked", "", false), Level(3));
        Run("click Level3", "step");
        Assert.Equal("LevelSelection", Scene);
        var selection = Get<LSCanvas>("Canvas");
        // Restart reruns Start so that the flag set after loading takes effect, opening even level
        // 50.
        selection.unlockAllLevels = true;
        Restart(selection);
        Assert.Equal(("unlocked", "50", true), Level(50));
    }

    [Fact]
    public void PagesWrapAndEaseIntoView()
    {
        // Starting on saved page 6 shows that Next wraps 6 to 1 and Previous wraps 1 back to 6.
        PlayerPrefs.SetInt("PageNumber", 6);
        Run("load LevelSelection");
        var selection = Get<LSCanvas>("Canvas");
        Assert.Equal(6, selection.pageNumber);
        Run("send Canvas NextButton");
        Assert.Equal(1, selection.pageNumber);
        Run("send Canvas PreviousButton");
        Assert.Equal(6, selection.pageNumber);
        // The third argument is the decimal precision. One frame moves the page only to -2000, and
        // after 100 more it rests at -10000, so the page eases rather than jumps.
        Run("step");
        Assert.Equal(-2000f, selection.levelPage.localPosition.x, 2);
        Run("step 100");
        Assert.Equal(-10000f, selection.levelPage.localPosition.x, 2);
    }

    [Theory]
    [InlineData("send Canvas Back")]
    [InlineData("key Escape")]
    public void TheSelectionGoesBackToTheMainMenu(string command)
    {
        Run("load LevelSelection", command, "step");
        Assert.Equal("MainMenu1", Scene);
    }

    [Fact]
    public void DWipesEverySavedValue()
    {
        PlayerPrefs.SetInt("diamondCoins", 3);
        // An empty Engine.Saved means the D key deleted every saved key, not just diamondCoins.
        Run("load LevelSelection", "key D", "step");
        Assert.Empty(Engine.Saved);
    }

    [Fact]
    public void AnOpenLevelLoadsTheSceneOfItsNumber()
    {
        Run("load LevelSelection", "click Level1", "step");
        // The button for level 1 loads the scene named "1", which has build index 2.
        Assert.Equal(("1", 2), (Scene, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void HoldButtonsTurnTheLevelAndTheCameraFollows()
    {
        Run("load 1", "down leftButton", "down rightButton", "step 10", "up leftButton");
        // eulerAngles gives 0 to 360, so 340 means a turn of -20 degrees.
        Assert.Equal(340f, Obj("Level").transform.rotation.eulerAngles.z, 1);
        Run("step 5", "up rightButton", "step");
        Assert.Equal(350f, Obj("Level").transform.rotation.eulerAngles.z, 1);
        Obj("Sphere").transform.position = new Vector3(10, 1, 0);
        Run("step");
        // One frame after the ball moves to x 10, the camera has moved only to 0.04, so it follows
        // gradually.
        Assert.Equal(0.04f, Obj("Main Camera").transform.position.x, 3);
    }

    [Fact]
    public void TheBallIsDampedInTheAirAndRollsAudiblyOnContact()
    {
        Run("load 1", "stay Sphere Floor", "step");
        Assert.Equal(1f, Get<AudioSource>("Sphere").volume);
        var body = Get<Rigidbody>("Sphere");
        body.velocity = new Vector3(1, -1, 1);
        Run("leave Sphere Floor", "step");
        Assert.Equal(0f, Get<AudioSource>("Sphere").volume);
        // One airborne frame multiplies the x and z velocity by 0.98 (1 becomes 0.98) and leaves y
        // at -1.
        Assert.Equal((0.98f, -1f, 0.98f), (body.velocity.x, body.velocity.y, body.velocity.z));
    }

    [Fact]
    public void StayingInTheAirLosesOnce()
    {
        // 101 airborne frames show the lose panel and freeze time. The 200 further frames check
        // that the fail sound and the ad each happen once, not once per frame.
        Run("load 1", "leave Sphere Floor", "step 101");
        Assert.True(Obj("LosePanel").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Run("step 200");
        Assert.Equal(1, Said("sound: failed"));
        Assert.Equal(1, Said("android: show_Inter_Ad()"));
    }

    [Fact]
    public void ContactResetsTheAirTimer()
    {
        // 160 frames pass in the air, but only 80 follow the last contact, which is below the 101
        // that lose. 25 more frames make 105 since contact, which loses.
        Run("load 1", "leave Sphere Floor", "step 80", "stay Sphere Floor", "leave Sphere Floor", "step 80");
        Assert.False(Obj("LosePanel").activeSelf);
        Run("step 25");
        Assert.True(Obj("LosePanel").activeSelf);
    }

    [Fact]
    public void TheGoalWinsOnceAndOpensTheNextLevel()
    {
        // By frame 100 the ball is gone and the confetti has spawned, yet the win panel waits
        // until frame 102.
        Run("load LevelSelection", "click Level1", "step", "hit Sphere Goal", "step 100");
        Assert.Null(Obj("Sphere"));
        Assert.NotNull(Obj("Confetti(Clone)"));
        Assert.False(Obj("WinPanel").activeSelf);
        Run("step 2");
        Assert.True(Obj("WinPanel").activeSelf);
        Assert.InRange(Get<Camera>("Main Camera").fieldOfView, 69f, 70f);
        Run("step 200");
        Assert.Equal(1, Said("sound: victory"));
        Assert.Equal(1, Said("android: show_Inter_Ad()"));
        Assert.Equal(1, PlayerPrefs.GetInt("1"));
        // The saved key "1" from the win shows up as level 2 unlocked on the selection screen.
        Run("send ButtonCanvas back", "step");
        Assert.Equal(("unlocked", "2", true), Level(2));
    }

    [Theory]
    [InlineData("1", "Restart", "1")]
    [InlineData("1", "MainMenu", "MainMenu1")]
    [InlineData("1", "Next", "2")]
    [InlineData("50", "Next", "LevelSelection")]
    [InlineData("1", "back", "LevelSelection")]
    public void PanelButtonsLeaveTheLostLevel(string level, string button, string scene)
    {
        Run("load " + level, "leave Sphere Floor", "step 101", "send ButtonCanvas " + button, "step");
        // ElementAt(2) takes the third printed scene line, the one the panel button causes. Level
        // 50 has no next level, so Next returns to the selection.
        Assert.Equal("scene: " + scene, output.Where(l => l.StartsWith("scene: ")).ElementAt(2));
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData("1", 1)]
    [InlineData("15", 2)]
    [InlineData("40", 4)]
    public void EscapeSavesTheLevelsPage(string level, int page)
    {
        Run("load " + level, "key Escape", "step");
        Assert.Equal("LevelSelection", Scene);
        // Escape reopens the selection on the page that holds the level: level 1 on page 1, 15 on
        // page 2 and 40 on page 4.
        Assert.Equal(page, Get<LSCanvas>("Canvas").pageNumber);
    }

    [Fact]
    public void ADiamondAddsOneCoinAfterItsSound()
    {
        // Two enter events give one pickup sound, and the coin is saved only after frame 10, by
        // frame 20.
        Run("load 1", "enter Diamond Sphere", "enter Diamond Sphere", "step 10");
        Assert.Equal(1, Said("sound: pickup"));
        Assert.Equal(0, PlayerPrefs.GetInt("diamondCoins"));
        Run("step 10");
        Assert.Equal(1, PlayerPrefs.GetInt("diamondCoins"));
        Assert.Equal("1", Get<Text>("CoinText").text);
        Assert.Null(Obj("Diamond"));
    }

    [Fact]
    public void ADiamondAppearsByItsChance()
    {
        Run("load 1");
        var diamond = Get<QDiamond_Appearance>("Diamond");
        // A chance of 0, with Start rerun, removes the diamond within one frame.
        diamond.appearanceChance = 0;
        Restart(diamond);
        Run("step");
        Assert.Null(Obj("Diamond"));
    }

    [Fact]
    public void VideoAndCommentButtonsFollowTheHostAndReward()
    {
        Run("load 1", "click VideoBtn");
        // The video button adds 500 coins and the comment button 5000 more. Host answers of 0 hide
        // both buttons in the next level loaded.
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        Run("click CommentBtn");
        Assert.Equal(5500, PlayerPrefs.GetInt("Coin"));
        Run("answer get_Show_Video_Button 0", "answer get_Show_Cm_Button 0", "load 2");
        Assert.False(Obj("VideoBtn").activeSelf);
        Assert.False(Obj("CommentBtn1").activeSelf);
    }

    [Fact]
    public void PiecesTakeAListColourOrTheirGrandparents()
    {
        Run("load 1");
        var piece = Get<Renderer>("Piece").material;
        Assert.Contains(piece.color, Get<QRandomColor>("Piece").colors);
        piece.color = new Color(0.5f, 0.5f, 0.5f);
        Run("step");
        // After one frame, the Stripe takes on the grey set on the Piece.
        Assert.Equal(piece.color, Get<Renderer>("Stripe").material.color);
    }

    [Fact]
    public void OneMusicIsKeptAndSoundOffSilencesIt()
    {
        Run("load LevelSelection", "send Canvas Back", "step");
        // Returning to the main menu must leave exactly one music root, not a second copy.
        Assert.Single(Engine.Roots, o => o.GetComponent<BGMusic>() != null);
        Assert.True(BGMusic.instance.gameObject.activeSelf);
        Engine.Reset();
        GlobalValue.AllSoundPlay = false;
        Engine.Load(0);
        Assert.False(BGMusic.instance.gameObject.activeSelf);
    }
}

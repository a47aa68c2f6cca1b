/*
 * Drives scenes through the Play base class's text commands (load, send, step, hit, enter, key,
 * answer) and then checks scene objects, PlayerPrefs, static GlobalValue fields and the lines
 * written to output. The constructor loads MainMenu2 before each test, so a test starts from that
 * menu unless it loads another scene. Run executes its commands in the order given. Delays are
 * checked by counting steps: the test names pair a 100-step boundary with two seconds, so waiting
 * 99 steps and then one more pins each delayed action to that exact step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// MainMenu2, SampleScene and the game sounds.
public class SecondGameTests : Play
{
    public SecondGameTests() => Run("load MainMenu2");

    [Fact]
    public void StartShowsTheLoadingScreenAndLoadsTheLevelAfterTwoSeconds()
    {
        Assert.True(Obj("ShopVideoBtn").activeSelf);
        // The host answer is read when the scene starts, which is why the menu is reloaded after
        // setting it; with 0 the shop video button comes up hidden.
        Run("answer get_Show_Video_Button 0", "load MainMenu2");
        Assert.False(Obj("ShopVideoBtn").activeSelf);
        PlayerPrefs.SetInt("highLevel", 7);
        // Pressing the level button copies the saved highLevel (7 here) into levelNum and stores
        // the video answer 1 in GlobalValue.VideoAppear, while the menu swaps to the loading
        // screen.
        Run("answer get_Show_Video_Button 1", "send Canvas LevelSel");
        Assert.Equal(1, GlobalValue.VideoAppear);
        Assert.Equal(7, PlayerPrefs.GetInt("levelNum"));
        Assert.True(Obj("Loading").activeSelf);
        Assert.False(Obj("Menu").activeSelf);
        // The scene is still MainMenu2 after 99 steps, and the 100th step brings up SampleScene.
        Run("step 99");
        Assert.Equal("MainMenu2", Scene);
        Run("step");
        Assert.Equal("SampleScene", Scene);
    }

    [Theory]
    [InlineData(1, "GameStart1")]
    [InlineData(2, "GameStart2")]
    [InlineData(3, "MainMenu2")]
    public void BackRemovesTheMusicAndFollowsTheUIType(int type, string scene)
    {
        Run("load MainMenu2");
        // Exactly one root carries Music after the load. LoadBack must destroy it, so afterwards
        // Music.musicRef converts to false as a destroyed Unity object.
        Assert.Single(Engine.Roots, o => o.GetComponent<Music>() != null);
        // UITypeAppear picks where back leads: 1 goes to GameStart1, 2 to GameStart2, and 3 ends
        // on MainMenu2.
        GlobalValue.UITypeAppear = type;
        Run("send Canvas LoadBack", "step");
        Assert.Equal(scene, Scene);
        Assert.False(Music.musicRef);
    }

    [Fact]
    public void TheWorldTurnsAStepAndTheCameraFollows()
    {
        Run("load SampleScene", "send World OnLeft");
        // Each turn is 15 degrees: one left from 0 gives -15, which eulerAngles reports as 345,
        // and two rights then give +15. The last argument is the number of decimal places
        // compared.
        Assert.Equal(345f, Obj("World").transform.rotation.eulerAngles.z, 1);
        Run("send World OnRight", "send World OnRight");
        Assert.Equal(15f, Obj("World").transform.rotation.eulerAngles.z, 1);
        Assert.True(Get<ARotate>("World").isOnRight);
        // Moving the player to x = 3 and stepping once shows that the camera matches the player's
        // x to three decimals.
        Obj("Player").transform.position = new Vector3(3, 0, 0);
        Run("step");
        Assert.Equal(3f, Obj("Main Camera").transform.position.x, 3);
    }

    [Fact]
    public void AnObstacleExplodesInItsColourAndReloadsAfterTwoSeconds()
    {
        Run("load SampleScene", "hit Obstacle Player");
        var explosion = Obj("Explosion(Clone)");
        // The explosion takes the obstacle's colour, red here, and spawns at (0, 2, 0), while the
        // player stays hidden until the reload.
        Assert.Equal(Color.red, explosion.GetComponent<ParticleSystem>().startColor);
        Assert.Equal((0f, 2f, 0f), (explosion.transform.position.x, explosion.transform.position.y, explosion.transform.position.z));
        Assert.False(Obj("Player").activeSelf);
        Run("step 99");
        Assert.False(Obj("Player").activeSelf);
        Run("step");
        Assert.True(Obj("Player").activeSelf);
        // Two scene lines are printed: the test's own load and the reload on the 100th step.
        Assert.Equal(2, Said("scene: SampleScene"));
    }

    [Fact]
    public void AFailZoneRestartsTheLevelForThePlayerOnly()
    {
        // A non-player entering the fail zone triggers no reload, so only the initial load is
        // counted.
        Run("load SampleScene", "enter FailZone Obstacle", "step");
        Assert.Equal(1, Said("scene: SampleScene"));
        Run("enter FailZone Player", "step");
        Assert.Equal(2, Said("scene: SampleScene"));
    }

    [Fact]
    public void TheLiftStartsForThePlayerAndTheDelayedAnimationAfterItsDelay()
    {
        // A non-player entering the lift leaves its animator off. After the player enters, the
        // spinner's animator turns on at step 49, and the lift's is on by step 51.
        Run("load SampleScene", "enter Lift Obstacle", "step");
        Assert.False(Get<Animator>("Lift").enabled);
        Run("enter Lift Player", "step 48");
        Assert.False(Get<Animator>("Spinner").enabled);
        Run("step");
        Assert.True(Get<Animator>("Spinner").enabled);
        Run("step 2");
        Assert.True(Get<Animator>("Lift").enabled);
    }

    [Fact]
    public void GCountsPressesInEveryScene()
    {
        // G raises the saved number count in MainMenu2, SampleScene and MainMenu1, so the count
        // carries across scene loads.
        Run("key G", "step", "load SampleScene", "key G", "step");
        Assert.Equal(2, PlayerPrefs.GetInt("number"));
        Run("load MainMenu1", "key G", "step");
        Assert.Equal(3, PlayerPrefs.GetInt("number"));
        // The key field is read on each press, so after it is reassigned, H counts instead of G.
        Get<takeScreenShot>("ScreenShot").key = KeyCode.H;
        Run("key H", "step");
        Assert.Equal(4, PlayerPrefs.GetInt("number"));
    }

    [Fact]
    public void TheSoundSwitchFlipsIsSavedAndAppliedAtStart()
    {
        Run("load SampleScene");
        // Sound starts off, with both sources silent at load. SoundCtrl turns it on and saves
        // isSoundOn, and the reload shows that the saved value is applied at start.
        Assert.Equal((0f, 0f), (Get<AudioSource>("Player").volume, Get<AudioSource>("Main Camera").volume));
        Run("send GameManager SoundCtrl");
        Assert.True(PlayerPrefsX.GetBool("isSoundOn"));
        Assert.Equal(1f, Get<AudioSource>("Main Camera").volume);
        Run("load SampleScene");
        Assert.Equal(1f, Get<AudioSource>("Player").volume);
        // A second flip mutes both sources again. Each Play method then prints its sound with a
        // silent marker, in the order it was called.
        Run("send GameManager SoundCtrl");
        Assert.Equal((0f, 0f), (Get<AudioSource>("Player").volume, Get<AudioSource>("Main Camera").volume));
        foreach (var sound in new[] { "PlayHop", "PlayGameOver", "PlayAcornPickup", "PlayInCircle", "PlayBounce", "NewRecord" })
            Run("send GameManager " + sound);
        Assert.Equal(new[] { "hop", "game over", "acorn pickup", "in circle", "bounce", "new record" }.Select(s => "sound: " + s + " (silent)"), output.TakeLast(6));
    }
}

/*
 * Exercises the Service component on the Main Camera, which passes purchases, videos, ratings and
 * notices to the host and applies the replies to PlayerPrefs, GlobalValue and the scene UI. Each
 * test starts in GameStart1. Calls to the host are checked through the "android:" lines in output,
 * and its replies are set with answer commands. AndroidJavaObject.paid decides whether a pay call
 * comes back as paid.
 */
using System.Linq;
using EndlessManager;
using OnefallGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Service on "Main Camera" and the Android stand-in.
public class ServiceTests : Play
{
    public ServiceTests() => Run("load GameStart1");

    /// <summary>
    /// The object name is quoted because it contains a space. The value follows the method name as
    /// its single argument.
    /// </summary>
    void Send(string method, string value = "") => Run("send \"Main Camera\" " + method + " " + value);

    [Fact]
    public void PurchasesStayUnpaid()
    {
        // With paid left false, each of the six pay calls reaches the host as SDKPay with 1 as its
        // first argument, yet no coins are saved and Buy1 stays visible.
        foreach (var pay in new[] { "CallPay1", "CallPay2", "CallPay3", "CallPay4", "CallPay5", "CallPay9" })
            Send(pay, "1");
        Assert.Equal(6, output.Count(l => l.StartsWith("android: SDKPay(1, ")));
        Assert.False(PlayerPrefs.HasKey("Coin"));
        Assert.True(Obj("Buy1").activeSelf);
    }

    [Theory]
    [InlineData("CallPay1", 500)]
    [InlineData("CallPay2", 1000)]
    [InlineData("CallPay3", 5000)]
    [InlineData("CallPay4", 10000)]
    [InlineData("CallPay5", 20000)]
    [InlineData("CallPay9", 0)]
    public void APaidOrderGivesItsCoins(string pay, int coins)
    {
        // Once payment is reported, each pack saves its coins and shows them in CoinText, and
        // CallPay9 adds none. Only CallPay1 hides Buy1 and sets the first saved TheRecordNumber
        // entry to 1.
        AndroidJavaObject.paid = true;
        Send(pay, "2");
        Assert.Equal(coins, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(coins.ToString(), Get<Text>("CoinText").text);
        Assert.Equal(pay != "CallPay1", Obj("Buy1").activeSelf);
        Assert.Equal(pay == "CallPay1" ? 1 : 0, PlayerPrefsExtend.GetIntArray("TheRecordNumber", 0, 1)[0]);
    }

    [Fact]
    public void APendingOrderIsReplayedOnlyWhenTheStoreSaysSo()
    {
        // A pending-order callback of 3 followed by GetEx_ID grants nothing. Called directly,
        // GetBudanCallback grants nothing for 0, but for 3 it grants 5000, the CallPay3 amount.
        Send("GetBudanCallback", "3");
        Send("GetEx_ID", "10");
        Assert.False(PlayerPrefs.HasKey("Coin"));
        var service = Get<Service>("Main Camera");
        service.GetBudanCallback("0");
        Assert.False(PlayerPrefs.HasKey("Coin"));
        service.GetBudanCallback("3");
        Assert.Equal(5000, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void RewardedVideosGiveTheirRewards()
    {
        // Video 1 gives 500 coins in GameStart1. When the host answers that the interstitial was
        // not shown, a second call adds nothing.
        Send("CallVideo", "1");
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        Run("answer show_Inter_Video_Ad false");
        Send("CallVideo", "1");
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        Run("answer show_Inter_Video_Ad true", "load Main");
        // COINS is static and outlives scenes, so it is zeroed here to make the 20 coins from
        // video 5 in Main measurable.
        Game_Controller.COINS = 0;
        Send("CallVideo", "5");
        Assert.Equal(20, Game_Controller.COINS);
        Run("load game3");
        // Video 7 in game3 saves 100 acorns, shows them in AcornText and opens CharacterChoose.
        // Video 10 in scene 1 saves 30 diamond coins.
        Send("CallVideo", "7");
        Assert.Equal(100, PlayerPrefs.GetInt("acorns"));
        Assert.Equal("100", Get<Text>("AcornText").text);
        Assert.True(Obj("CharacterChoose").activeSelf);
        Run("load 1");
        Send("CallVideo", "10");
        Assert.Equal(30, PlayerPrefs.GetInt("diamondCoins"));
    }

    [Fact]
    public void RatingRewardsUnlocksAndAsksAgain()
    {
        // The count is taken first so that any asks made during GameStart1's load are excluded.
        // Comment 1 gives 5000 coins, comment 2 unlocks game 4 and sets TheRecordNumber entry 6,
        // and each call asks again, adding two.
        int asked = Said("android: get_Show_Cm_Button()");
        Send("CallComment", "1");
        Assert.Equal(5000, PlayerPrefs.GetInt("Coin"));
        Send("CallComment", "2");
        Assert.False(Obj("Game4Lock").activeSelf);
        Assert.Equal(1, PlayerPrefsExtend.GetIntArray("TheRecordNumber")[6]);
        Assert.Equal(asked + 2, Said("android: get_Show_Cm_Button()"));
    }

    [Fact]
    public void TheCdKeyDialogIsRefused()
    {
        // The CD-key call only opens the host's dialog, and it must be the last line printed and
        // grant no coins.
        Send("CallCdkey");
        Assert.Equal("android: show_Ex_Dialog()", output.Last());
        Assert.False(PlayerPrefs.HasKey("Coin"));
    }

    [Fact]
    public void HostSettingsLandInGlobalValue()
    {
        // Both flags are 1 after GameStart1 loads. Each Call method then reads one host answer
        // into its GlobalValue field.
        Assert.Equal((1, 1), (GlobalValue.VideoAppear, GlobalValue.CommentAppear));
        Run("answer get_NoTest_BL 40", "answer get_Show_Ad_Level 3", "answer get_UI_Type 2");
        Send("CallGetNoTest_BL");
        Send("CallShowAdsLevel");
        Send("CallUIType");
        Assert.Equal((40, 3, 2), (GlobalValue.GetNoTest_BL, GlobalValue.GetShowAdsLevel, GlobalValue.UITypeAppear));
        // Loading LevelSelection copies the saved TheRecordNumber array into GlobalValue and
        // checks once for pending orders. Loading GameStart2 checks a second time.
        PlayerPrefsExtend.SetIntArray("TheRecordNumber", 1, 2);
        Run("load LevelSelection");
        Assert.Equal(new[] { 1, 2 }, GlobalValue.TheRecordNumber);
        Assert.Equal(1, Said("android: check_Budan_Now()"));
        Run("load GameStart2");
        Assert.Equal(2, Said("android: check_Budan_Now()"));
    }

    [Fact]
    public void NoticesReachTheHost()
    {
        // Each notice maps to one host call in call order, and CallShowToast passes its text
        // through.
        foreach (var call in new[] { "CallInMenu", "CallInGame", "CallShowAds", "CallCheckAgain", "CallShowToast hello", "OpenMoreGame" })
            Send(call);
        var said = new[] { "in_Maps_Screen()", "in_Game_Screen()", "show_Inter_Ad()", "checkSendFlag_Again()", "showToast(hello)", "JD_MoreGame()" };
        Assert.Equal(said.Select(s => "android: " + s), output.TakeLast(6));
    }

    [Theory]
    [InlineData("LevelSelection", "", "MainMenu1")]
    [InlineData("MainMenu1", "", "GameStart1")]
    [InlineData("MainMenu1", "answer get_UI_Type 2", "GameStart2")]
    [InlineData("MainMenu1", "answer get_UI_Type 3", null)]
    [InlineData("MainMenu2", "answer get_UI_Type 2", "GameStart2")]
    [InlineData("Gameplay", "set Canvas/GameOverUI/RestartBtn on", "Gameplay")]
    [InlineData("Gameplay", "", "GameStart1")]
    [InlineData("game2", "set Canvas/gameOverMenu on", "game2")]
    [InlineData("game2", "", "GameStart1")]
    [InlineData("game3", "set Canvas/PanelEnd on", "game3")]
    [InlineData("game3", "set Canvas/PanelGamePLay/BackButton off", null)]
    [InlineData("Main", "answer get_UI_Type 2", "GameStart1")]
    public void TheBackKeyLeavesEachScene(string scene, string command, string reached)
    {
        // isRestart is set beforehand, and only back from Gameplay with RestartBtn shown, which
        // reloads Gameplay, clears it.
        GameManager1.isRestart = true;
        // The command sets up the state that back reacts to, such as an open end panel or a UI
        // type. A null reached means no scene line may follow.
        Run("load " + scene, command);
        // Only scene lines printed after the back key are compared, so the load above is left out.
        int before = output.Count;
        Send("GameExit");
        Run("step");
        Assert.Equal(reached == null ? new string[0] : new[] { "scene: " + reached }, output.Skip(before).Where(l => l.StartsWith("scene: ")));
        Assert.Equal(scene != "Gameplay" || reached != "Gameplay", GameManager1.isRestart);
    }

    [Fact]
    public void TheBackKeyClosesTheGameOverOfMainAndExitsFromTheStart()
    {
        // From GameStart1, back asks the host to exit. In Main with the game-over panel and its
        // replay button shown, back stays in Main, closes that panel and shows the menu.
        Send("GameExit");
        Assert.Equal("android: gameExit()", output.Last());
        Run("load Main", "set \"Game Controller _ Canvas/[GAMEOVER]\" on", "set \"Game Controller _ Canvas/[GAMEOVER]/B_Replay\" on");
        Send("GameExit");
        Run("step");
        Assert.Equal("Main", Scene);
        Assert.False(Obj("Game Controller _ Canvas/[GAMEOVER]").activeSelf);
        Assert.True(Obj("Game Controller _ Canvas/[MENU]").activeSelf);
    }

    [Fact]
    public void OpenInfoShowsTheInformationPanel()
    {
        Send("OpenInfo");
        Assert.True(Obj("Information").activeSelf);
    }
}

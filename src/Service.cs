/*
 * Bridges the Unity game and the Android activity that hosts it, and routes the hardware back
 * action between the game's scenes. Each Call method fetches the current activity from
 * com.unity3d.player.UnityPlayer and invokes a named Java method, and the matching Get method
 * receives the answer as a string and either stores it in GlobalValue or grants coins and unlocks.
 * Pay, video and comment requests record which offer is pending in the static order numbers before
 * calling Java, and the callback reads them to pick the reward. Start caches the UI objects of
 * whichever scene is active, and GameExit reads them to decide where back leads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using OnefallGames;
using EndlessManager;
using HopIn;

public class Service : MonoBehaviour {

	public static Service instance;
	private int _Coin;
	/// <summary>
	/// Pay offer awaiting GetPayCallback; 99 means none is pending. It is static, so the pending
	/// offer is kept even if the object holding it changes.
	/// </summary>
	static int order_num = 99;
	/// <summary>
	/// Video offer awaiting GetVideoCallback, with 99 meaning none is pending.
	/// </summary>
	public static int order_num1 = 99;
	/// <summary>
	/// Comment offer awaiting GetCmCallback, with 99 meaning none is pending.
	/// </summary>
	public static int order_num2 = 99;

	/// <summary>
	/// When true, Awake skips its Java calls.
	/// </summary>
	public static bool UnityEditor;

    /// <summary>
    /// Each of these is set in Start only when its scene is active and stays null in every other
    /// scene.
    /// </summary>
    GameObject GameOverUI;
    GameObject backBtn;
    GameObject RestartBtn;
    GameObject MENU;
    GameObject GAMEOVER;
    GameObject B_Replay;
    GameObject backbtn;
    Game_Controller game_Controller;
    GameObject backgame;
    GameObject gameOverMenu;
    MenuManager menuManager;
    GameObject PanelGamePLay;
    GameObject BackButton;
    GameObject PanelEnd;

    // Use this for initialization
    void Awake() {
		// Without a saved value this gives ten zeros; indexes 0 and 6 are set to 1 by the pay and
		// comment rewards.
		GlobalValue.TheRecordNumber = PlayerPrefsExtend.GetIntArray("TheRecordNumber", 0, 10);
		Time.timeScale = 1.0f;
		// The Java calls below work only inside the Android player.
		if (!UnityEditor) {
			if (SceneManager.GetActiveScene().name == "GameStart1" || SceneManager.GetActiveScene().name == "GameStart2")
				CallBudan();
			CallVideoAppeared ();
			CallCommentAppeared ();
		}
	}

	/// <summary>
	/// Find looks objects up by exact name and hierarchy path, so renaming any of them in a scene
	/// breaks the lookup here.
	/// </summary>
	void Start () {
        if (SceneManager.GetActiveScene().name == "Gameplay")
        {
            GameObject Canvas = GameObject.Find("Canvas");
            GameOverUI = Canvas.transform.Find("GameOverUI").gameObject;
            backBtn = GameOverUI.transform.Find("backBtn").gameObject;
            RestartBtn = GameOverUI.transform.Find("RestartBtn").gameObject;
        }
            if (SceneManager.GetActiveScene().name == "Main")
        {
            GameObject canvas = GameObject.Find("Game Controller _ Canvas");
            MENU = canvas.transform.Find("[MENU]").gameObject;
            GAMEOVER = canvas.transform.Find("[GAMEOVER]").gameObject;
            B_Replay = GAMEOVER.transform.Find("B_Replay").gameObject;
            backbtn = MENU.transform.Find("backbtn").gameObject;
            game_Controller = GameObject.Find("Game Controller _ Canvas").GetComponent<Game_Controller>();
        }
        if (SceneManager.GetActiveScene().name == "game2")
        {
            GameObject Canvas = GameObject.Find("Canvas");
            backgame = Canvas.transform.Find("backgame").gameObject;
            gameOverMenu = Canvas.transform.Find("gameOverMenu").gameObject;
        }
            if (SceneManager.GetActiveScene().name == "game3")
        {
            menuManager = GameObject.Find("_ClassKeeper").GetComponent<MenuManager>();
            GameObject Canvas = GameObject.Find("Canvas");
            PanelGamePLay = Canvas.transform.Find("PanelGamePLay").gameObject;
            PanelEnd = Canvas.transform.Find("PanelEnd").gameObject;
            BackButton = PanelGamePLay.transform.Find("BackButton").gameObject;
        }
    }

	void Update () {
	
	}
	//============================================================

	/**
	 * 给Payouter主动发起请求用。打开支付界面，玩家通过界面选择支付，
	 *  传递进来的参数是支付的金额，单位是分，必须为整数。
	*/
	public void CallPay1(int index){
		// The same two-step lookup precedes every Java call in this class.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// Set before SDKPay so that GetPayCallback can tell which offer was bought; a second
		// purchase started before the callback replaces it.
		order_num = 1;
		jo.Call("SDKPay",new object[2]{ index ,order_num});
	}

	public void CallPay2(int index){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		order_num = 2;
		jo.Call("SDKPay",new object[2]{ index ,order_num});
	}

	public void CallPay3(int index){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		order_num = 3;
		jo.Call("SDKPay",new object[2]{ index ,order_num});
	}

	public void CallPay4(int index){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		order_num = 4;
		jo.Call("SDKPay",new object[2]{ index ,order_num});
	}

	public void CallPay5(int index){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		order_num = 5;
		jo.Call("SDKPay",new object[2]{ index ,order_num});
	}

	public void CallPay9(int index){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		order_num = 9;
		jo.Call("SDKPay",new object[2]{ index ,order_num});
	}

	/**
	 * 支付的结果回调方法
	 * str:如果是true表示成功 否则失败
	*/
	public void GetPayCallback(string str)
	{
		// bool.Parse accepts only "true" or "false", ignoring case and surrounding spaces, and
		// throws on anything else. A failed payment leaves order_num as it was.
		bool Flag = bool.Parse (str);
		if (Flag) {
			if (order_num == 1) {
				// Reads the saved balance, adds the reward and writes it back; for example 200
				// saved plus 500 gives 700.
				_Coin = PlayerPrefs.GetInt("Coin", 0) + 500;
				PlayerPrefs.SetInt ("Coin", _Coin);
				// Marks offer 1 as bought so the saved flag survives restarts, then hides its buy
				// button in the shop.
				GlobalValue.TheRecordNumber [0] = 1;
				PlayerPrefsExtend.SetIntArray ("TheRecordNumber", GlobalValue.TheRecordNumber);
				GameObject.Find ("Canvas").transform.Find ("MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1").gameObject.SetActive(false);
			} else if (order_num == 2) {
				_Coin = PlayerPrefs.GetInt("Coin", 0) + 1000;
				PlayerPrefs.SetInt ("Coin", _Coin);
			} else if (order_num == 3) {
				_Coin = PlayerPrefs.GetInt("Coin", 0) + 5000;
				PlayerPrefs.SetInt ("Coin", _Coin);
			} else if (order_num == 4) {
				_Coin = PlayerPrefs.GetInt("Coin", 0) + 10000;
				PlayerPrefs.SetInt ("Coin", _Coin);
			} else if (order_num == 5) {
				_Coin = PlayerPrefs.GetInt("Coin", 0) + 20000;
				PlayerPrefs.SetInt ("Coin", _Coin);
			}
			// The displayed balance needs a happyBallMainmenu on this same GameObject. Order 9
			// matches no branch above, so it adds no coins.
			this.gameObject.GetComponent<happyBallMainmenu> ().CoinShowText.text = _Coin.ToString ();
			// Reset only on success, so a failed payment keeps the offer number.
			order_num = 99;
		}
	}
	//=======================================Comment：Call inMenu and inGame
	public void CallInMenu(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("in_Maps_Screen");
	}
	public void CallInGame(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("in_Game_Screen");
	}
	//=============================================Video CallBack
	public void CallVideo(int num)
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// The number picks the reward in GetVideoCallback and is also handed to the Java ad call.
		order_num1 = num;
		jo.Call("show_Inter_Video_Ad",order_num1);
	}
	public void GetVideoCallback(string str)
	{
		bool Flag = bool.Parse (str);
		// Independent ifs, unlike the pay callback, though only one can match a given number.
		if (Flag) {
			if (order_num1 == 1) {
				_Coin = PlayerPrefs.GetInt("Coin", 0) + 500;
				PlayerPrefs.SetInt ("Coin", _Coin);
			}
			if (order_num1 == 5) {
				// Adds to a static counter on Game_Controller rather than to the saved Coin value.
				Game_Controller.COINS += 20;
			}
			if (order_num1 == 7) {	
				PlayerPrefs.SetInt ("acorns", PlayerPrefs.GetInt ("acorns") + 100);
				// menuManager is cached by Start only in the game3 scene, so reward 7 expects that
				// scene to be active.
				menuManager.GetVideoAfter ();
				menuManager.BtnCharacterChoose ();
			}
			if (order_num1 == 10) {
				// Reward 10 goes through the QDiamondCoins singleton.
				QDiamondCoins.Instance.AddCoins(30);
			}
			order_num1 = 99;
		}
	}
	//========================================================评论
	public void CallComment(int num)
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		order_num2 = num;
		jo.Call("show_Cm_Dialog",order_num2);
	}
	public void GetCmCallback(string str)
	{
		bool Flag = bool.Parse (str);
		if (Flag) {
			if (order_num2 == 1) {
				_Coin = PlayerPrefs.GetInt("Coin", 0) + 5000;
				PlayerPrefs.SetInt ("Coin", _Coin);
			} else if (order_num2 == 2) {
				this.gameObject.GetComponent<happyBallMainmenu> ().Game4Lock.SetActive(false);
				// Marks the unlock at index 6 and saves the whole array, so the change persists.
				GlobalValue.TheRecordNumber [6] = 1;
				PlayerPrefsExtend.SetIntArray ("TheRecordNumber", GlobalValue.TheRecordNumber);
			}
			order_num2 = 99;
			// Asks Java again whether the comment button should show, now that the reward has been
			// granted.
			CallCommentAppeared();
		}
	}

	/**
	 *  调用Call_Video页面出现的方法，用来判断是否应该出现视频获取金币按钮
	 */
	public void CallVideoAppeared()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("get_Show_Video_Button");
	}
	public void GetValueOfVideoCallback(string str)
	{
		int ValueOfVideo = int.Parse (str);
		// Stores the number Java sent; it is parsed with int.Parse, which throws on text that is
		// not a whole number.
		GlobalValue.VideoAppear = ValueOfVideo;
	}
	/**
	  *  调用Call_Comment页面出现的方法，用来判断是否应该出现评论解锁跑酷游戏的按钮
	*/
	public void CallCommentAppeared()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("get_Show_Cm_Button");
	}
	public void GetValueOfCommentCallback(string str)
	{
		int ValueOfComment = int.Parse (str);
		GlobalValue.CommentAppear = ValueOfComment;
	}

	/**
	 *  调用Call_CDKEY页面，输入CDKEY兑换金币
	*/
	public void CallCdkey()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("show_Ex_Dialog");
	}
	public void GetEx_ID(string str)
	{
		// IDs 1 to 10 each add 500 times the ID; for example ID 4 adds 2000 to the saved balance.
		int ExID = int.Parse (str);
		if (ExID == 1) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 500;
		} else if (ExID == 2) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 1000;
		} else if (ExID == 3) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 1500;
		} else if (ExID == 4) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 2000;
		} else if (ExID == 5) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 2500;
		} else if (ExID == 6) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 3000;
		} else if (ExID == 7) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 3500;
		} else if (ExID == 8) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 4000;
		} else if (ExID == 9) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 4500;
		} else if (ExID == 10) {
			_Coin = PlayerPrefs.GetInt("Coin", 0) + 5000;
		}
		// The balance is saved and shown even when the ID matches no branch.
		PlayerPrefs.SetInt ("Coin", _Coin);
		this.gameObject.GetComponent<happyBallMainmenu> ().CoinShowText.text = _Coin.ToString ();
	}
	/**
	 * 调Java的取现百分比的方法
	*/
	public void CallGetNoTest_BL()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("get_NoTest_BL");
	}
	public void GetPercentCallback(string str)
	{
		int Percent = int.Parse (str);
		GlobalValue.GetNoTest_BL = Percent;
	}

	/**
	 * call budan
	*/
	public void CallBudan(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("check_Budan_Now");
	}

	public void GetBudanCallback(string str){
		// Zero means Java has nothing to deliver.
		int budanId = int.Parse (str);
		if (budanId != 0) {
			// A non-zero answer is treated as a paid order: it is put in order_num and the normal
			// success path runs, so its rewards match the CallPay offers.
			order_num = budanId;
			GetPayCallback ("true");
		}
	}

	/**
	 * call interstitialAd while just appear
	*/
	public void CallShowAdsLevel()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("get_Show_Ad_Level");
	}
	public void GetShowAdsLevel(string str)
	{
		int showAdsLevel = int.Parse (str);
		// Stored as received; nothing in this class reads it back.
		GlobalValue.GetShowAdsLevel = showAdsLevel;
	}

	/**
	 * call interstitialAd while something clicked
	*/
	public void CallShowAds()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("show_Inter_Ad");
	}
	public void CallCheckAgain()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("checkSendFlag_Again");
	}


	//==========================================================
	/**
	 * call showToast info in the screen
	*/
	public void CallShowToast(string str0)
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("showToast",str0);
	}

	/**
	 *  unity程序退出方法
	*/
	public void GameExit()
    {
        // The branches are tried in order and the first match wins, so a scene's game-over check
        // comes before its back-button check further down.
        if (SceneManager.GetActiveScene().name == "LevelSelection")
        {
            SceneManager.LoadScene("MainMenu1");
        }
        else if (SceneManager.GetActiveScene().name == "Gameplay" && RestartBtn.activeSelf)
        {
            GameManager1.isRestart = false;
            SceneManager.LoadScene("Gameplay");
        }
        else if (SceneManager.GetActiveScene().name == "MainMenu2")
        {
            // Asks Java for the UI type, then uses whatever GlobalValue.UITypeAppear holds at that
            // point; a value other than 1 or 2 loads no scene.
            CallUIType();
            // Destroys the object carrying the music before the menu scene is left.
            Destroy(Music.musicRef.gameObject);
            if (GlobalValue.UITypeAppear == 1)
            {
                SceneManager.LoadScene("GameStart1");
            }
            else if (GlobalValue.UITypeAppear == 2)
            {
                SceneManager.LoadScene("GameStart2");
            }
        }
        else if (SceneManager.GetActiveScene().name == "Main" && B_Replay.activeSelf)
        {
            game_Controller.SetMenuFromPause();
        }
        else if (SceneManager.GetActiveScene().name == "game2" && gameOverMenu.activeSelf)
        {
            SceneManager.LoadScene("game2");
        }
        else if (SceneManager.GetActiveScene().name == "game3" && PanelEnd.activeSelf)
        {
            SceneManager.LoadScene("game3");
        }
        else if (SceneManager.GetActiveScene().name == "MainMenu1")
        {
            Destroy(BGMusic.instance.gameObject);
            CallUIType();
            // Physics.gravity is global and remains (0, -30, 0) after the scene changes.
            Physics.gravity = new Vector3(0, -30, 0);

            if (GlobalValue.UITypeAppear == 1)
            {
                // Sound is switched on only for the first start scene.
                GlobalValue.AllSoundPlay = true;
                SceneManager.LoadScene("GameStart1");
            }
            else if (GlobalValue.UITypeAppear == 2)
            {
                SceneManager.LoadScene("GameStart2");
            }
        }
        else if (SceneManager.GetActiveScene().name == "Main" && backbtn.activeSelf || SceneManager.GetActiveScene().name == "Gameplay" && backBtn.activeSelf || SceneManager.GetActiveScene().name == "game2" && backgame.activeSelf || SceneManager.GetActiveScene().name == "game3" && BackButton.activeSelf)
        {
            if (GlobalValue.UITypeAppear == 1)
            {
                SceneManager.LoadScene("GameStart1");
            }
            else if (GlobalValue.UITypeAppear == 2)
            {
                SceneManager.LoadScene("GameStart2");
            }
        }
        else if (SceneManager.GetActiveScene().name == "GameStart1" || SceneManager.GetActiveScene().name == "GameStart2")
        {
            // In the start scenes back calls gameExit in Java.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("gameExit");
        }
    }

	//===========================================================================
	/**
	 * 主UI，砖块进入跳跃，判断进入游戏UI类型
	*/
	public void CallUIType()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// GetUIType receives the answer and stores it in GlobalValue.UITypeAppear, which GameExit
		// uses to choose the start scene.
		jo.Call("get_UI_Type");
	}
	public void GetUIType(string str)
	{
		int ValueOfUIType = int.Parse (str);
		GlobalValue.UITypeAppear = ValueOfUIType;
	}
	//游戏测试模块：1.点击“更多游戏”按钮，进入“更多游戏”列表页面

	public void OpenMoreGame()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("JD_MoreGame");
	}

	//游戏测试模块：3.点击“听益”按钮，出现隐私政策及用户协议信息
	public void OpenInfo()
	{
		GameObject Canvas = GameObject.Find("Canvas");
		Transform Information = Canvas.transform.Find("Information");
        // Transform.Find returns null when no child of that name exists, and the panel is then
        // left alone.
        if (Information != null)
        {
            Information.gameObject.SetActive(true);
        }

	}
}

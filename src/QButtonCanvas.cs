/*
 * Runs the in-level HUD and the win and lose flow. Start resets the time scale, shows the saved
 * diamond count, and shows or hides the video and comment buttons from GlobalValue flags, wiring
 * each to Service. A win is detected when the Player object found in Start is gone: OnWin saves
 * the level as cleared and shows the win panel after two seconds. OnLose, called from
 * QBallMovement, pauses time. Both request one Android interstitial per scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QButtonCanvas : MonoBehaviour {
    public bool win;
    public bool lose;
    public GameObject losePanel;
    public GameObject winPanel;
    public Text levelNumber;
    public GameObject player;
    public Text CoinShowText;
    public static QButtonCanvas instance;
    private int _Coin;
   
    private Service service;
    public Button VideoBtn;
    public Button VideoBtn1;
    public Button CommentBtn;
    public Button CommentBtn1;
    private bool canShowAd = true;
    // Use this for initialization
    private void Awake()
    {
        instance = this;
    }
    void Start () {
        service = GameObject.Find("Main Camera").GetComponent<Service>();
        PlayerPrefs.SetInt("Banner1", 0);
        _Coin = PlayerPrefs.GetInt("diamondCoins");
        showText();
        // Time.timeScale persists across scene loads, and OnLose sets it to 0, so each level
        // starts again from 1.
        Time.timeScale = 1f;
        levelNumber.text = SceneManager.GetActiveScene().name;
        player = GameObject.FindGameObjectWithTag("Player");

        if(GlobalValue.VideoAppear ==1)
        {
            VideoBtn.gameObject.SetActive(true);
            VideoBtn1.gameObject.SetActive(true);
        }
        else
        {
            VideoBtn.gameObject.SetActive(false);
            VideoBtn1.gameObject.SetActive(false);
        }
        if(GlobalValue.CommentAppear==1)
        {
            CommentBtn.gameObject.SetActive(true);
            CommentBtn1.gameObject.SetActive(true);
        }
        else
        {
            CommentBtn.gameObject.SetActive(false);
            CommentBtn1.gameObject.SetActive(false);
        }
        VideoBtn.onClick.AddListener(() => {
            service.CallVideo(1);
        });
        CommentBtn.onClick.AddListener(() => {
            service.CallComment(1);
        });
        VideoBtn1.onClick.AddListener(() => {
            service.CallVideo(1);
        });
        CommentBtn1.onClick.AddListener(() => {
            service.CallComment(1);
        });
    }
    public void showText()
    {
        _Coin = PlayerPrefs.GetInt("diamondCoins", 0);
        CoinShowText.text = _Coin.ToString();
    }

	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Escape))
        {

            // LoadScene takes effect after this frame, so PageNumberCheck still reads this level's
            // build index and the selection screen opens on that level's page.
            SceneManager.LoadScene("LevelSelection");
            PageNumberCheck();
        }
        // After the player is destroyed this runs every frame. Qsoundplay plays the victory clip
        // only once, and OnWin saves progress only once.
        if (player == null)
        {
            Qsoundplay.instance.playGamePastsound();
            StartCoroutine(OnWin());
        }
    }

    public void Restart()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void MainMenu()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu1");
    }

    public IEnumerator OnWin()
    {
        // WaitForSeconds uses scaled time, so without this reset a paused game would never reach
        // the win panel.
        Time.timeScale = 1f;
        if (!win)
        {
            // Saves the scene name as a key. Level buttons load scenes named index plus one, so
            // clearing scene "3" unlocks button index 3, which is labelled "4".
            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);
            win = true;
        }
        yield return new WaitForSeconds(2f);
        winPanel.SetActive(true);

        show_Inter_Ad();
    }

    public void Next()
    {
        // Build index 51 is treated as the last level and returns to the selection screen.
        if (SceneManager.GetActiveScene().buildIndex == 51)
        {
            SceneManager.LoadScene("LevelSelection");
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    public void back()
    {
        SceneManager.LoadScene("LevelSelection"); 
    }

    public void OnLose()
    {
        Time.timeScale = 0f;
        lose = true;
        losePanel.SetActive(true);
        show_Inter_Ad();
    }

    /// <summary>
    /// Calls a method on the current Android activity, so this only works in the Android player.
    /// canShowAd allows one ad per scene load, shared by win and lose.
    /// </summary>
    private void show_Inter_Ad()
    {
        if (canShowAd)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("show_Inter_Ad");
            canShowAd = false;
        }
    }

    /// <summary>
    /// Maps build indexes to selection pages in blocks of ten: 2–11 to page 1, 12–21 to page 2,
    /// 22–31 to page 3 and 32–41 to page 4, so index 15 gives page 2. Any other index leaves the
    /// saved page unchanged.
    /// </summary>
    void PageNumberCheck()
    {
        if (SceneManager.GetActiveScene().buildIndex > 1&& SceneManager.GetActiveScene().buildIndex < 12)
        {
            PlayerPrefs.SetInt("PageNumber", 1);
        }
        else if (SceneManager.GetActiveScene().buildIndex > 11 && SceneManager.GetActiveScene().buildIndex<22)
        {
            PlayerPrefs.SetInt("PageNumber", 2);
        }
        else if (SceneManager.GetActiveScene().buildIndex > 21 && SceneManager.GetActiveScene().buildIndex < 32)
        {
            PlayerPrefs.SetInt("PageNumber", 3);
        }
        else if (SceneManager.GetActiveScene().buildIndex > 31 && SceneManager.GetActiveScene().buildIndex < 42)
        {
            PlayerPrefs.SetInt("PageNumber", 4);
        }
    }
}

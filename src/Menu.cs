/*
 * Drives the menu scene. On level select it fires the Service calls, copies highLevel into
 * levelNum, shows the loading panel and loads SampleScene two seconds later. LoadBack destroys the
 * persistent music object and loads the start scene chosen by GlobalValue.UITypeAppear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Menu : MonoBehaviour
{
    public static Menu menu_ref;
    public GameObject menu;
    public GameObject loading;
    public GameObject ShopVideoBtn;
    Service service;
    void Start()
    {
        menu_ref = this;

        // Needs an object named exactly Main Camera that has a Service component, or later calls
        // fail.
        service = GameObject.Find("Main Camera").GetComponent<Service>();


        if (GlobalValue.VideoAppear == 1)
        {
            ShopVideoBtn.SetActive(true);
        }
        else
        {
            ShopVideoBtn.SetActive(false);
        }

        MainMenu();
    }
    public void MainMenu()
    {
        menu.SetActive(true);
        loading.SetActive(false);
    }
  
  public void LevelSel()
    {
        service.CallVideoAppeared();
        service.CallCommentAppeared();

        // The level to open is always the highest level reached so far.
        PlayerPrefs.SetInt("levelNum", PlayerPrefs.GetInt("highLevel"));
        Loading();
        // Invoke finds GotoLevel by its name string, so renaming that method breaks the delayed
        // load.
        Invoke("GotoLevel", 2f);
    }
    public void Loading()
    {
        menu.SetActive(false);
        loading.SetActive(true);
    }

    public void LoadBack()
    {
        Destroy(Music.musicRef.gameObject);

        // A UITypeAppear value other than 1 or 2 loads no scene.
        if (GlobalValue.UITypeAppear == 1)
        {
            SceneManager.LoadScene("GameStart1");
        }
        else if (GlobalValue.UITypeAppear ==2)
        {
            SceneManager.LoadScene("GameStart2");
        }
    }

    void GotoLevel()
    {
        SceneManager.LoadScene("SampleScene");
    }
}

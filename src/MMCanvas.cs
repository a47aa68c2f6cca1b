/*
 * Main menu actions: opening level selection, a dismissible banner, and a return to a start scene
 * chosen by GlobalValue.UITypeAppear.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MMCanvas : MonoBehaviour {
    public GameObject banner;
    private Service service;
    // Use this for initialization
    private void Start()
    {
        service = GameObject.Find("Main Camera").GetComponent<Service>();
        PlayerPrefs.SetInt("Banner", 0);
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void OnBackMain()
    {
        // The persistent music object is destroyed before leaving. Only values 1 and 2 load a
        // scene, and 1 also turns sound back on.
        Destroy(BGMusic.instance.gameObject);
        service.CallUIType();
        // Gravity is a global physics setting and stays set after the scene changes.
        Physics.gravity = new Vector3(0, -30, 0);
        if (GlobalValue.UITypeAppear == 1)
        {
            GlobalValue.AllSoundPlay = true;
            SceneManager.LoadScene("GameStart1");
        }
        else if (GlobalValue.UITypeAppear == 2)
        {
            SceneManager.LoadScene("GameStart2");
        }
        
       
    }

    public void PlayButton()
    {
        SceneManager.LoadScene("LevelSelection");
    }

    public void Banner()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rollingball");
        banner.SetActive(false);
    }

    public void Close()
    {
        banner.SetActive(false);
    }
}

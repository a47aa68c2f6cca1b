using UnityEngine;

public class takeScreenShot : MonoBehaviour {

    public KeyCode key = KeyCode.G;

    private string resolution;
    private static takeScreenShot instance;
	// Use this for initialization
	void Start () {
        // One copy is kept across scene loads, so the key works in every scene and counts once.
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(key))
        {
            resolution = "" + Screen.width + "X" + Screen.height;
            // "number" counts presses across sessions.
            PlayerPrefs.SetInt("number", PlayerPrefs.GetInt("number", 0) + 1);
        }
	}
}

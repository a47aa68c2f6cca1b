using UnityEngine;

public class takeScreenShot : MonoBehaviour {

    public KeyCode key = KeyCode.G;

    private string resolution;
	// Use this for initialization
	void Start () {
        // This object is kept across scene loads, so the key works in every scene.
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.G))
        {
            resolution = "" + Screen.width + "X" + Screen.height;
            // "number" counts presses across sessions.
            PlayerPrefs.SetInt("number", PlayerPrefs.GetInt("number", 0) + 1);
        }
	}
}

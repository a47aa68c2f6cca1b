/*
 * Keeps a single music object alive across scene loads: a later copy destroys itself in Awake, and
 * the survivor switches itself off when sound is disabled.
 */
using UnityEngine;

public class BGMusic : MonoBehaviour {
    public static BGMusic instance;
    // Use this for initialization
    void Awake () {
        if(instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
	}
	
	void Start () {
        if (GlobalValue.AllSoundPlay == false)
        {
            gameObject.SetActive(false);
        }
	}
}

/*
 * Plays result sounds on this object's AudioSource when GlobalValue.AllSoundPlay is true. The
 * failure clip plays on every call, while the victory clip plays only once per instance because
 * play clears onsound.
 */
using UnityEngine;

public class Qsoundplay : MonoBehaviour {
    public static Qsoundplay instance;
    public AudioClip failed;
    public AudioClip victory;
    public AudioSource audioSource;
    private bool onsound = true;
    // Use this for initialization
    void Awake () {
        instance = this;
	}
	
	void Start () {
        // Replaces any AudioSource assigned in the inspector with the one on this object.
        audioSource = transform.GetComponent<AudioSource> ();

	}
    public void playGameOversound()
    {
        if (GlobalValue.AllSoundPlay)
        {
            audioSource.clip = failed;
            audioSource.Play();
        }
    }
    public void playGamePastsound()
    {
        if (GlobalValue.AllSoundPlay)
        {
            audioSource.clip = victory;
            play();
        }
    }

    private void play()
    {
        if (onsound)
        {
            audioSource.Play();
            onsound = false;
        }
    }

    void Update()
    {
    }
}

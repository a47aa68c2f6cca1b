using UnityEngine;

public class AnimDelay64 : MonoBehaviour {

    public float delay;
	// Use this for initialization
	void Start () {
        // The animator stays off for delay seconds. Invoke finds StartAnim by name, so renaming
        // that method stops the animation from starting.
        GetComponent<Animator>().enabled = false;
        Invoke("StartAnim", delay);
	}

    void StartAnim()
    {
        GetComponent<Animator>().enabled = true;
    }

    // Update is called once per frame
    void Update () {
		
	}
}

using UnityEngine;

public class Lift : MonoBehaviour {

    public float startAfter = 1f;
    public bool collided;
    float timer;
    float timer1;
	// Use this for initialization
	void Start () {
        // The animator is held off until startAfter seconds after the player enters the trigger.
        // After that it stays on, because collided is never cleared.
        GetComponent<Animator>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (collided)
        {
            timer += Time.deltaTime;
            if(timer>= startAfter)
            {
                GetComponent<Animator>().enabled = true;
            }
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            collided = true;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            collided = true;
        }
    }
}

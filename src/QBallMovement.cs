/*
 * Tracks whether the ball is in the air from its collision callbacks. Touching anything marks it
 * grounded and resets the air timer. Leaving a contact marks it airborne, which damps horizontal
 * velocity each physics step and, after airTime seconds without landing, plays the game-over sound
 * and calls QButtonCanvas.OnLose. The rolling sound is audible only while in contact and when
 * sound is enabled. Touching a Win-tagged collider spawns confetti and destroys this object.
 */
using UnityEngine;

public class QBallMovement : MonoBehaviour {

    public static QBallMovement instance;
    public float airTime = 2f;
    private AudioSource audioSource;
    Rigidbody rb;
    bool inplatforms;
    float timer;
    public GameObject confetti;
    QButtonCanvas buttonCanvas;
    public bool win;

    public bool inAir;
    TrailRenderer trail;
    /// <summary>
    /// Applied per FixedUpdate, so at 50 physics steps per second 0.98 leaves about 36% of
    /// horizontal speed after one second airborne.
    /// </summary>
    public float drag = 0.98f;
    public Vector2 trailMinMax = new Vector2(0.3f , 0.1f);
    public GameObject getDiamondsound;
    
    // Use this for initialization
    void Awake () {
        instance = this;
    }
	void Start () {
        audioSource = transform.GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody>();
        buttonCanvas = GameObject.FindGameObjectWithTag("ButtonCanvas").GetComponent<QButtonCanvas>();
        trail = GetComponent<TrailRenderer>();
        trail.startWidth = trailMinMax.x;
        trail.endWidth = trailMinMax.y;
    }

    // Update is called once per frame
    void Update () {
        if (inplatforms == false)
        {
            audioSource.volume = 0;
        }
        else
        {
            if (GlobalValue.AllSoundPlay)
            {
                audioSource.volume = 1;
            }
            else
            {
                audioSource.volume = 0;
            }
        }


        if (inAir)
        {
            if (!buttonCanvas.lose)
            {
                timer += Time.deltaTime;
                if (timer >= airTime)
                {
                    Qsoundplay.instance.playGameOversound();
                    buttonCanvas.OnLose();
                    // lose is now true, so the check above keeps this from firing again.
                    timer = 0;
                }
            }
        }

    }
    void FixedUpdate()
    {
        if (inAir)
        {
            var tempV = rb.velocity;
            tempV.x *= drag;
            tempV.z *= drag;
            rb.velocity = tempV;
        }

    }

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag == "Win" && !buttonCanvas.win)
        {
            Instantiate(confetti, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    void OnCollisionStay(Collision other)
    {
        inplatforms = true;
        inAir = false;
        timer = 0;
    }

    void OnCollisionExit(Collision other)
    {
        inplatforms = false;
        // Exiting one contact flags the ball airborne even if another contact remains, but
        // OnCollisionStay on the next physics step clears the flag again.
        inAir = true;
    }

    /// <summary>
    /// Clamps an angle in degrees to [min, max], first shifting wrapped input by 360. With min -60
    /// and max 60, 350 becomes -10. If the shifted angle is still outside, the bound nearer by
    /// DeltaAngle is returned.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if ((min < 0f) && (max > 0f))
        {
            if ((angle > max) || (angle < min))
            {
                angle -= 360f;
                if ((angle > max) || (angle < min))
                {
                    if (Mathf.Abs(Mathf.DeltaAngle(angle, min)) < Mathf.Abs(Mathf.DeltaAngle(angle, max)))
                        return min;
                    else
                        return max;
                }
            }
        }
        else
        {
            if (min > 0f)
            {
                if ((angle > max) || (angle < min))
                {
                    angle += 360f;
                    if ((angle > max) || (angle < min))
                    {
                        if (Mathf.Abs(Mathf.DeltaAngle(angle, min)) < Mathf.Abs(Mathf.DeltaAngle(angle, max)))
                            return min;
                        else
                            return max;
                    }
                }
            }
        }

        if (angle < min)
            return min;
        else if (angle > max)
            return max;
        else
            return angle;
    }
}

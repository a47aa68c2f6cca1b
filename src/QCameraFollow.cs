/*
 * Follows the Player at the offset it had in Start, easing toward it each frame. Once
 * QButtonCanvas reports a win, it stops moving and eases the field of view toward endFOV instead.
 */
using UnityEngine;

public class QCameraFollow : MonoBehaviour
{

    public float damp = 0.2f;
    public float endFOV = 70;

    private GameObject target;
    private Vector3 offset;
    QButtonCanvas buttonCanvas;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        offset = -target.transform.position + transform.position;
        buttonCanvas = GameObject.FindGameObjectWithTag("ButtonCanvas").GetComponent<QButtonCanvas>();
    }

    void LateUpdate()
    {
        if(buttonCanvas.win == false)
        {
            Vector3 moveTo = target.transform.position + offset;
            // With damp 0.2 at 60 frames per second, each frame closes about 0.3% of the remaining
            // distance.
            Vector3 smoothPos = Vector3.Lerp(transform.position, moveTo, Time.deltaTime * damp);
            transform.position = smoothPos;
        }
        else
        {
            float smoothFov = Mathf.Lerp(GetComponent<Camera>().fieldOfView, endFOV, Time.deltaTime * 3);
            GetComponent<Camera>().fieldOfView = smoothFov;
        }
        
        
    }
}

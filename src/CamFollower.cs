/*
 * Eases this object toward the player's position plus Offset each frame, after all Update calls
 * have run.
 */
using UnityEngine;

public class CamFollower : MonoBehaviour
{
    public Transform playerTrans;
    Transform thisTrans;
    public Vector3 Offset;
    void Start()
    {
        thisTrans = transform;
    }

    void LateUpdate()
    {

        // At 60 fps t is about 0.83; at 20 fps or lower, Lerp clamps t to 1 and snaps.
        thisTrans.position = Vector3.Lerp(thisTrans.position, playerTrans.position + Offset, Time.deltaTime * 50);


    }
}

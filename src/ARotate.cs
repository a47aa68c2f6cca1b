/*
 * Turns this object about its z axis by one step per call, negative for left and positive for
 * right, and records which side moved last.
 */
using UnityEngine;

public class ARotate : MonoBehaviour
{
    /// <summary>
    /// Degrees per call; OnLeft negates it and OnRight applies it unchanged.
    /// </summary>
    [SerializeField] private float rotateSpeed;
    public bool isOnLeft;
    public bool isOnRight;
   


    public void OnLeft()
    {
        isOnLeft = true;
        isOnRight = false;
        transform.Rotate(new Vector3(transform.rotation.x, transform.rotation.y, rotateSpeed * -1));
    }

    public void OnRight()
    {
        isOnLeft = false;
        isOnRight = true;
        transform.Rotate(new Vector3(transform.rotation.x, transform.rotation.y, rotateSpeed * 1));
    }
}

/*
 * Each frame, turns this object about its local z axis by rotateSpeed degrees while the left
 * button (negative) or the right button (positive) is held.
 */
using UnityEngine;

public class RotateObjects : MonoBehaviour
{
    [SerializeField] private float rotateSpeed;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        

        // Left wins when both are held.
        if(GameObject.Find("leftButton").GetComponent<LeftButton>().isDown)
        {
            transform.Rotate(Vector3.forward * rotateSpeed * -1);
        }
        else if (GameObject.Find("rightButton").GetComponent<RightButton>().isDown)
        {
            transform.Rotate(Vector3.forward * rotateSpeed * 1);
           
        }
    }
}

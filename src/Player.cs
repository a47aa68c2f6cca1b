/*
 * Fetches the attached Rigidbody once at Start, so physics code can reuse it without calling
 * GetComponent again.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

    public float magnitude;
    Rigidbody rigidbody;

   
   
    void Start()
    {
        
        rigidbody = GetComponent<Rigidbody>();
        
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    void FixedUpdate()
    {
        
       
       
    }
  
   

    void OnCollisionEnter(Collision other)
    {
       
        // The tag match is exact and case-sensitive.
        if (other.gameObject.tag == "obstacle")
        {
            

           
        }

    }
   
    
}

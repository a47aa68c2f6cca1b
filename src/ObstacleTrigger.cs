/*
 * When the player hits this obstacle, it spawns an explosion at the first contact point, tints it
 * with color, hides the player and reloads SampleScene two seconds later.
 */
using UnityEngine;

public class ObstacleTrigger : MonoBehaviour
{
    public GameObject explosionPrefab;
   

    public Color color;

    void Start()
    {
       
       


    }

    // Update is called once per frame
    void Update()
    {
        
    }


    void OnCollisionEnter(Collision other)
    {
     
     
        if (other.gameObject.tag == "Player" )
        {
           
            ContactPoint contact = other.contacts[0];
            
            // Aims the prefab's up axis along the contact normal.
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
           
            Vector3 pos = contact.point;

            
            // The spawn point is flattened to z = 0.
            var explosion = Instantiate(explosionPrefab, new Vector3(pos.x, pos.y, 0), rot);
           

            explosion.GetComponent<ParticleSystem>().startColor = color;

            other.gameObject.SetActive(false);

            Invoke("Retry", 2f);
        }

    }

    void Retry()
    {
        Application.LoadLevel("SampleScene");
    }

  
}

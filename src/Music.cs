/*
 * Keeps a single music object alive across scene loads; any later copy finds musicRef already set
 * and destroys itself.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public static Music musicRef;

  
    void Start()
    {
        if(musicRef)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            musicRef = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

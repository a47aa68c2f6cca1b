using UnityEngine;

public class LevelFailScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collider tagged Player entering this trigger restarts the level through GameManager.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == ("Player"))
        {
            GameManager.game_ref.Retry();
        }
       
    }
}

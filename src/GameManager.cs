/*
 * Awake stores this manager in both static fields, so the manager woken last is the one both
 * fields hold. Retry reloads the active scene by its name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager game_ref;
    public static GameManager instance;
    public GameObject Player;
    public GameObject mainCamera;
    // The PlayerPrefsX key of the saved sound switch.
    public string strIsSoundOn = "isSoundOn";

    void Awake()
    {
        game_ref = this;
        instance = this;
    }

    public void Retry()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}

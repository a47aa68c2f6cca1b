using UnityEngine;

namespace OnefallGames
{
    /// <summary>
    /// The controller of scene Main, a game of the box whose code is not here: only what Service calls.
    /// </summary>
    public class Game_Controller : MonoBehaviour
    {
        public static int COINS;

        // From the game-over screen back to the menu.
        public void SetMenuFromPause()
        {
            transform.Find("[GAMEOVER]").gameObject.SetActive(false);
            transform.Find("[MENU]").gameObject.SetActive(true);
        }
    }
}

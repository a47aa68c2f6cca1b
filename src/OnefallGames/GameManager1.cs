using UnityEngine;

namespace OnefallGames
{
    /// <summary>
    /// The manager of scene Gameplay, a game of the box whose code is not here: only what Service sets.
    /// </summary>
    public class GameManager1 : MonoBehaviour
    {
        public static bool isRestart;
    }
}

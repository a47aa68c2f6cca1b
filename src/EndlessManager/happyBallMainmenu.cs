using UnityEngine;
using UnityEngine.UI;

namespace EndlessManager
{
    /// <summary>
    /// The game box's start menu, beside Service on "Main Camera": the coin text and the lock of game 4.
    /// </summary>
    public class happyBallMainmenu : MonoBehaviour
    {
        public Text CoinShowText;
        public GameObject Game4Lock;
    }
}

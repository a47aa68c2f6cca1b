using UnityEngine;
using UnityEngine.UI;

namespace EndlessManager
{
    /// <summary>
    /// The menu of scene game3, a game of the box whose code is not here: only what Service calls.
    /// </summary>
    public class MenuManager : MonoBehaviour
    {
        public Text acornText;
        public GameObject characterChoose;

        // Shows the acorns saved after a rewarded video.
        public void GetVideoAfter()
        {
            acornText.text = PlayerPrefs.GetInt("acorns").ToString();
        }

        public void BtnCharacterChoose()
        {
            characterChoose.SetActive(true);
        }
    }
}

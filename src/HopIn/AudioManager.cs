/*
 * Holds the game's sound clips and per-clip volumes, and plays them as one-shots through two
 * AudioSources: the player's and the main camera's. Awake registers the first instance as the
 * static instance. Start needs GameManager.instance to be set already; it fetches both sources and
 * sets their volume from the saved sound flag. SoundCtrl flips that flag and both volumes
 * together.
 */
using UnityEngine;

namespace HopIn
{
    public class AudioManager : MonoBehaviour
    {

        /// <summary>
        /// Only the first instance to wake is stored; a later one stays alive but unregistered.
        /// </summary>
        public static AudioManager instance = null;

        public AudioClip soundHop;
        public AudioClip soundGameOver;
        public AudioClip soundAcornPickup;
        public AudioClip soundInCircle;
        public AudioClip soundBounce;
        public AudioClip soundNewRecord;

        /// <summary>
        /// Scale factors passed to PlayOneShot and multiplied by the source volume, so a source at
        /// 0 stays silent whatever these are.
        /// </summary>
        public float volumeHop = 1f;
        public float volumeGameOver = 1f;
        public float volumeAcornPickup = 1f;
        public float volumeInCircle = 1f;
        public float volumeBounce = 1f;
        public float volumeNewRecord = 1f;

        private GameManager gameManager;
        private AudioSource playerAudio;
        private AudioSource mainCameraAudio;

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        void Start()
        {
            gameManager = GameManager.instance;
            playerAudio = gameManager.Player.GetComponent<AudioSource>();
            mainCameraAudio = gameManager.mainCamera.GetComponent<AudioSource>();

            // Both sources follow the saved setting.
            if (PlayerPrefsX.GetBool(gameManager.strIsSoundOn) == true)
            {
                playerAudio.volume = 1f;
                mainCameraAudio.volume = 1f;
            }
            else
            {
                playerAudio.volume = 0f;
                mainCameraAudio.volume = 0f;
            }
        }

        public void NewRecord()
        {
            playerAudio.PlayOneShot(soundNewRecord, volumeNewRecord);
        }

        /// <summary>
        /// Reads the saved flag, stores its inverse, and sets both volumes to match: 0 for off, 1
        /// for on.
        /// </summary>
        public void SoundCtrl()
        {
            if (PlayerPrefsX.GetBool(gameManager.strIsSoundOn) == true)
            {
                PlayerPrefsX.SetBool(gameManager.strIsSoundOn, false);
                playerAudio.volume = 0f;
                mainCameraAudio.volume = 0f;
            }
            else
            {
                PlayerPrefsX.SetBool(gameManager.strIsSoundOn, true);
                playerAudio.volume = 1f;
                mainCameraAudio.volume = 1f;
            }
        }

        public void PlayHop()
        {
            playerAudio.PlayOneShot(soundHop, volumeHop);
        }

        public void PlayGameOver()
        {
            playerAudio.PlayOneShot(soundGameOver, volumeGameOver);
        }

        public void PlayInCircle()
        {
            playerAudio.PlayOneShot(soundInCircle, volumeInCircle);
        }

        /// <summary>
        /// Only the bounce sound plays on the camera source, so it does not depend on the current
        /// player object.
        /// </summary>
        public void PlayBounce()
        {
            mainCameraAudio.PlayOneShot(soundBounce, volumeBounce);
        }

        public void PlayAcornPickup()
        {
            playerAudio.PlayOneShot(soundAcornPickup, volumeAcornPickup);
        }

        /// <summary>
        /// Call this after the player object is replaced; otherwise playerAudio keeps pointing at
        /// the old object's source.
        /// </summary>
        public void ReloadPlayerAudio()
        {
            playerAudio = gameManager.Player.GetComponent<AudioSource>();
        }
    }
}

/*
 * Collects a diamond once when the Player-tagged object named Sphere enters its trigger. It turns
 * on the ball's pickup sound if sound is enabled, waits about 0.3 seconds, adds one to the saved
 * "diamondCoins" count, refreshes the HUD and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QGetDiamond : MonoBehaviour
{

    bool taken;
    private int _Coin;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider collision)
    {
        if (taken)
            return;

        if (collision.gameObject.tag == "Player" && collision.gameObject.name == "Sphere")
        {
            // Set before the delay, so triggers during the delay are ignored.
            taken = true;
            StartCoroutine(CollectRoutine());
        }
    }

    IEnumerator CollectRoutine()
    {
        if (GlobalValue.AllSoundPlay)
        {
            QBallMovement.instance.getDiamondsound.SetActive(true);
        }
        float lerper = 0;
        float lerperTime = 0.3f;
        while (lerper <= 1f)
        {
            lerper += Time.deltaTime / lerperTime;
            yield return new WaitForEndOfFrame();
        }
        _Coin = PlayerPrefs.GetInt("diamondCoins", 0) + 1;
        PlayerPrefs.SetInt("diamondCoins", _Coin);
        QButtonCanvas.instance.showText();
        Destroy(gameObject);

    }
}

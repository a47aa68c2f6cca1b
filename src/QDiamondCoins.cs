/*
 * Caches the diamond count from the "diamondCoins" PlayerPrefs key, using initialCoins when the
 * key is absent. AddCoins updates the cache and writes it back.
 */
using UnityEngine;

public class QDiamondCoins : MonoBehaviour {
	[SerializeField] private int initialCoins;
	[SerializeField] private int currentCoins;
	const string dia_COINS = "diamondCoins";
    public static QDiamondCoins Instance;

    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
		Reset ();
	}

	public int _DiamondCoins 
	{
		get
        {
			return currentCoins;
		}
        private set
        {
			currentCoins = value;
		}
	}

	public void Reset() 
	{
		_DiamondCoins = PlayerPrefs.GetInt (dia_COINS, initialCoins);
	}

	public void AddCoins(int amount) 
	{
		// Adds to the cached value that Reset loaded in Start, not to the value currently stored
		// under the key.
		_DiamondCoins += amount;
		PlayerPrefs.SetInt (dia_COINS, _DiamondCoins);
	}
		
	// Update is called once per frame
	void Update () {
		
	}
}

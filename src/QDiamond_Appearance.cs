using UnityEngine;

public class QDiamond_Appearance : MonoBehaviour {
	[Header(" Probabilty Appearance ")]
	[Range( 0f, 100f )] public int appearanceChance;

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the max, so this rolls 1 to 100. A chance of 0 always
		// removes the diamond and 100 always keeps it.
		int percentageCheck	= Random.Range(1, 101 );
		if (percentageCheck <= appearanceChance)
		{
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

/*
 * Loads the scene named by the button's label, which ClickEventCheck caches when it adds the click
 * listener, so ClickEventCheck must run after the label is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour 
{
	string childText;

	public void ClickEventCheck()
	{
		childText = GetComponentInChildren<Text>().text;
		GetComponent<Button>().onClick.AddListener (LevelSelect);
	}

	public void LevelSelect()
	{
		SceneManager.LoadScene (childText);
	}
}

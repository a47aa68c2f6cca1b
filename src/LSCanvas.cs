/*
 * Builds the level selection screen from saved progress and slides between its pages. Each level
 * button is unlocked when the PlayerPrefs key equal to its array index is nonzero. Unlocked
 * buttons show index plus one and get a LevelButton listener. Update eases the page strip toward
 * the current page every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LSCanvas : MonoBehaviour 
{
	public GameObject[] levels;
	public Sprite locked;
	public Sprite unlocked;

	public RectTransform levelPage;
	public int pageNumber;
	public float transitionSpeed = 10f;
	public bool unlockAllLevels;

	// Use this for initialization
	void Start () 
	{
        if (unlockAllLevels)
        {
            UnlockAllLevels();
        }
        // Key "0" is set on every start, so the first button is unlocked even with no saved
        // progress.
        PlayerPrefs.SetInt("0", 1);
        // A missing PageNumber reads as 0 and is treated as page 1.
        if(PlayerPrefs.GetInt("PageNumber")==0)
        {
            pageNumber = 1;
        }
        else
        {
            pageNumber = PlayerPrefs.GetInt("PageNumber");
        }
		for(int i = 0; i< levels.Length; i++)
		{
			if(PlayerPrefs.GetInt(i.ToString()) == 0)
			{
				levels[i].GetComponent<Image>().sprite = locked;
				levels[i].GetComponentInChildren<Text>().text = string.Empty;
				levels[i].GetComponent<Button>().interactable = false;
			}

			else
			{
				levels[i].GetComponent<Image>().sprite = unlocked;
				levels[i].GetComponentInChildren<Text>().text = (i+1).ToString();
				levels[i].GetComponent<Button>().interactable = true;
				levels[i].GetComponent<LevelButton>().ClickEventCheck();
			}
		}
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }
        // Each page is 2000 units wide, so page 3 targets x = -4000.
        float pX = (pageNumber - 1) * -2000; 
        float newX = Mathf.Lerp(levelPage.localPosition.x, pX, Time.deltaTime * transitionSpeed); 
        levelPage.localPosition = new Vector3(newX, 0, 0);
        if(Input.GetKeyDown(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
        }
    }

    public void Back()
    {
        SceneManager.LoadScene("MainMenu1");
    }

    public void NextButton()
    {
        pageNumber += 1;
        // Pages wrap between 1 and 6 in both directions.
        if (pageNumber > 6)
        {
            pageNumber = 1;
        }
    }

    public void PreviousButton()
    {
        if (pageNumber > 1)
        {
            pageNumber -= 1;
        }
        else
        {
            pageNumber = 6;
        }
    }

    void UnlockAllLevels ()
	{
		for(int i =  0; i < levels.Length; i++)
		{
			PlayerPrefs.SetInt(i.ToString(), 1);
		}
	}
}

/*
 * Each frame, Update reads the chosen index from CarNo and the score from GameScore, shows the
 * score and unlock text, and enables Next only when the car is affordable. ShowID keeps one
 * vehicle active and writes its index back to CarNo, which the gameplay scene reads to pick the
 * car.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cycles through the showcased vehicles and gates the Next button by GameScore. Car 1 needs 3000
/// and car 2 needs 6000; the others are free. Unlocking only compares the score; nothing is deducted.
/// </summary>
public class VehicleSelection : MonoBehaviour {
	public GameObject[] GOList;
	public GameObject btnNext;
	public Text playerCoinText;
	public Text carCoinText;
	private int _currentID;
	private int selected;
	private int playerCoins;
	private int scoreValue;

	// Use this for initialization
	void Start () {

		// Starting at 0 matches _currentID's default of 0, so a choice from an earlier visit is
		// not kept.
		PlayerPrefs.SetInt("CarNo",0);
		// All vehicles are hidden first, so ShowID(0) leaves only the first one visible.
		foreach(GameObject GO in GOList)
		{
			GO.active=false;
		}
		
		ShowID(0);
	}
	public void ButtonBack()
    {

        Application.LoadLevel("UIMainMenu");

    }
	public void ButtonNext()
    {

        Application.LoadLevel("UILevelSelection");

    }
    void Update()
    {
        Debug.Log("CarNo. == " + PlayerPrefs.GetInt("CarNo"));
        // CarNo is re-read each frame instead of using _currentID, so the unlock check follows
        // whatever ShowID last stored.
        selected=PlayerPrefs.GetInt("CarNo");
        scoreValue = PlayerPrefs.GetInt("GameScore");
        playerCoinText.text = scoreValue + "$";

        if (selected == 0 || selected > 2)
        {
            btnNext.gameObject.SetActive(true);
            carCoinText.text = string.Empty;
        }
        else if (selected == 1)
        {
            if (PlayerPrefs.GetInt("GameScore") < 3000)//3000
            {
                btnNext.gameObject.SetActive(false);
                carCoinText.text = "Unlock this Car with 3,000$.";
            }
            else
            {
                carCoinText.text = "CONGRATULATIONS you have a New Car Now";
                btnNext.gameObject.SetActive(true);
            }
        }
        else if (selected == 2)
        {
            if (PlayerPrefs.GetInt("GameScore") < 6000)//6000
            {
                btnNext.gameObject.SetActive(false);
                carCoinText.text = "Unlock this Car with 6,000$.";
            }
            else
            {
                carCoinText.text = "CONGRATULATIONS you have a New Car Now";
                btnNext.gameObject.SetActive(true);
            }
        }

        // The arrow keys step through vehicles the same way as calling ShowNext and ShowPrevious.
        if(Input.GetKeyDown(KeyCode.RightArrow))
        {
            ShowNext();
        }
        if(Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ShowPrevious();
        }
        
    }
    public void ShowNext()
    {
        ShowID(_currentID + 1);
    }
    
    public void ShowPrevious()
    {
        ShowID(_currentID - 1);
    }
    
    private void ShowID(int ID)
    {
        // The index wraps both ways: with 6 vehicles, 6 becomes 0 and -1 becomes 5.
        if (ID == GOList.Length)
        {
            ID = 0;
        }
        else if (ID <= -1)
        {
            ID = GOList.Length - 1;
        }
        // The old vehicle is hidden before _currentID changes, because its index is lost
        // afterwards.
        GOList[_currentID].active = false;
        _currentID = ID;
        GOList[_currentID].active = true;
        PlayerPrefs.SetInt("CarNo", _currentID);
    }
}

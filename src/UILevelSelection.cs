/*
 * Drives the level-select screen. Start makes sure at least one level is unlocked and hides the
 * lock icons of unlocked levels. OnLevelClick highlights a level and records it in PlayerPrefs if
 * it is unlocked. OnNextClick then resets the shared GamePlayValues flags and loads the scene
 * named after that level, while the other handlers load menu scenes or open store pages.
 */
using UnityEngine;

public class UILevelSelection : MonoBehaviour {
    public GameObject levelsSelection;
    public int totalLevels;
    public bool isLevelClicked;
    public GameObject loadingScreen;
    private int unLockedLevels;
    private int levelNo;
    int oldLevel=-1;
    int i;

    // Use this for initialization
    void Start()
    {
        // Sets game time back to normal speed even if a previous scene changed timeScale.
        Time.timeScale = 1;
        AdsManager.showChartboostIntrestitial();
        AdsManager.loadChartboostIntrestitial();
        unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        // With no stored key GetInt returns 0, so the count is raised to 1 and level 1 is
        // playable.
        if (unLockedLevels == 0)
        {
            PlayerPrefs.SetInt("unlockedLevels", 1);
        }
        unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");

        // Child 0 stands for level 1 and is skipped; with 3 unlocked levels, children 1 and 2 lose
        // their locks.
        for (int i = 1; i < unLockedLevels; ++i)
        {
            levelsSelection.transform.GetChild(i).FindChild("Lock").gameObject.SetActive(false);
        }
       
        // A new full-screen ad is requested only when one is not already loaded.
        if (!AdsManager.isAdmobInterstitialLoaded())
        {
            AdsManager.loadAdmobIntrestitial();
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void OnLevelClick(int levelNo)
    {

        // levelNo is 1-based, so level 3 highlights child 2; the highlight shows even for locked
        // levels.
        levelsSelection.transform.GetChild(levelNo - 1).FindChild("Selected").gameObject.SetActive(true);
        // The previous highlight is turned off only when a different level is clicked; clicking
        // the same level again keeps it on.
        if (oldLevel == -1 || oldLevel != levelNo)
        {
            if (oldLevel > -1)
            {
                levelsSelection.transform.GetChild(oldLevel - 1).FindChild("Selected").gameObject.SetActive(false);
            }
            oldLevel = levelNo;
        }
        // Locked levels are highlighted but not stored, so Next does nothing until an unlocked
        // level has been picked.
        if (levelNo <= unLockedLevels)
        {
            isLevelClicked = true;
            PlayerPrefs.SetInt("levelNumber", levelNo);
        }
    }

    public void OnNextClick()
    {
        if (isLevelClicked)
        {
            GamePlayValues.isGamePaused = false;
            GamePlayValues.islevelCompleted = false;
            GamePlayValues.isLevelFailed = false;
            isLevelClicked = false;
            loadingScreen.SetActive(true);
            // The level comes from PlayerPrefs, so it is the last unlocked level clicked; level 4
            // loads the scene named Level4.
            levelNo = PlayerPrefs.GetInt("levelNumber");
            Application.LoadLevel("Level" + levelNo);
            Debug.Log("levelNo = " + levelNo);
        }

    }
    public void OnBackClick()
    {
        Application.LoadLevel("UIVehicleSelection");
    }
    public void OnCareerClick()
    {
        Application.LoadLevel("UILevelSelection");
    }
    public void OnFreeModeClick()
    {
        Application.LoadLevel("FreeMode");
    }
    /// <summary>
    /// Numbers 1 to 5 each open a different store page; any other value does nothing.
    /// </summary>
    public void OnImageClicked(int iconNo)
    {
        if (iconNo == 1)
        {
            Application.OpenURL("market://details?id=com.example.studio.game1");
        }
        else if (iconNo == 2)
        {
            Application.OpenURL("market://details?id=com.example.studio.game2");
        }
        else if (iconNo == 3)
        {
            Application.OpenURL("market://details?id=com.example.studio.game3");
        }
        else if (iconNo == 4)
        {
            Application.OpenURL("market://details?id=com.example.studio.game4");
        }
        else if (iconNo == 5)
        {
            Application.OpenURL("market://details?id=com.example.studio.game5");
        }
    }
}

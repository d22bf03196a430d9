/*
 * Runs the main menu: it starts the AdNetwork_Unity video coroutine on start and on exit, swaps
 * between the game panel and an exit-confirm panel, and toggles music through the MusicValue key
 * in PlayerPrefs. Update mirrors that key into soundImg every frame.
 */
using UnityEngine;

public class UIMainMenu : MonoBehaviour {
    public GameObject exitPanel;
    public GameObject gamePanel;
    public GameObject soundImg;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        StartCoroutine(AdNetwork_Unity.ShowUnityVideo());

        if (PlayerPrefs.GetInt("GameScore") == 0)
        {
            Debug.Log("Score ====");
        }

        // MusicValue 1 means muted: the global audio pause is set unless this object's AudioSource
        // is playing; any other value unpauses audio.
        if (PlayerPrefs.GetInt("MusicValue") == 1)
        {
            if (!audio.isPlaying)
                AudioListener.pause = true;

        }
        else
        {
            AudioListener.pause = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // On Android the back button arrives as Escape, so it opens the exit panel the same way
        // OnExitClick does.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //Show Exit Panel
            StartCoroutine(AdNetwork_Unity.ShowUnityVideo());
            gamePanel.SetActive(false);
            exitPanel.SetActive(true);
        }
        // soundImg is shown when music is on (0) and hidden when muted (1); other values leave it
        // unchanged.
        if (PlayerPrefs.GetInt("MusicValue") == 1)
        {
            soundImg.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("MusicValue") == 0)
        {
            soundImg.gameObject.SetActive(true);
        }
    }

    public void OnPlayClick()
    {
        Application.LoadLevel("UIVehicleSelection");
    }
    public void OnMoreGamesClick()
    {
       
        Application.OpenURL("market://search?q=pub:Example Studio");
    }
    public void OnRemoveAdsClick()
    {
        Application.LoadLevel("UIMainMenu");
    }
    /// <summary>
    /// Flips MusicValue between 0 and 1 and updates soundImg at once; this handler does not touch
    /// AudioListener.pause, which Start sets the next time the menu loads.
    /// </summary>
    public void OnSoundClick()
    {
        if (PlayerPrefs.GetInt("MusicValue") == 1)
        {
            PlayerPrefs.SetInt("MusicValue", 0);
            soundImg.gameObject.SetActive(true);
          
        }
        else if (PlayerPrefs.GetInt("MusicValue") == 0)
        {

            PlayerPrefs.SetInt("MusicValue", 1);
            soundImg.gameObject.SetActive(false);
        }
    }
    public void OnExitClick()
    {
        StartCoroutine(AdNetwork_Unity.ShowUnityVideo());
        gamePanel.SetActive(false);
        exitPanel.SetActive(true);
    }
    public void OnNoClick()
    {
        exitPanel.SetActive(false);
        gamePanel.SetActive(true);
    }
    public void OnYesClick()
    {
        Application.Quit();
    }
}

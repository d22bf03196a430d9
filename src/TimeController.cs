/*
 * Runs a level countdown and awards stars and score. InvokeRepeating lowers secondsRemaining once
 * a second, and Update rolls minutes over, fails the level at zero and shows the time. Once
 * GamePlayValues reports completion, Update also writes a score bonus and greys out unearned
 * stars. The score read at Start is the base for every bonus write, so repeating the write each
 * frame stores the same value instead of stacking.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour
{
    private int scoreValue;
    public float threeStarMins;
    public float threeStarSeconds;
    public float twoStarMins;
    public float twoStarSeconds;
    public GameObject LvlFailSound;
    public Text timerText;
    public float secondsRemaining;
    public float minuites;
    public bool isInokeRepeating=true;
    public bool isLvlfld;
    public Image star1;
    public Image star2;
    public Image star3;
    void Start()
    {
        scoreValue = PlayerPrefs.GetInt("GameScore");
        LvlFailSound = GameObject.Find("LevelFail");
        // The first decrement happens one second after Start and then repeats every second,
        // separately from Update's frame rate.
        InvokeRepeating("secondsTimeRemaining", 1, 1);
    }
    void Update()
    {
        // The time left and the thresholds are compared as totals in seconds.
        float timeLeft = minuites * 60 + secondsRemaining;
        float threeStarTime = threeStarMins * 60 + threeStarSeconds;
        float twoStarTime = twoStarMins * 60 + twoStarSeconds;
        // Example: 1 min 20 s left with thresholds of 1:00 and 0:30 gives 80 >= 60, so 300 is
        // added to the base score and all stars keep their colour.
        if(GamePlayValues.islevelCompleted && timeLeft >= threeStarTime)
        {
            //three stars
            PlayerPrefs.SetInt("GameScore", scoreValue + 300);
            Debug.Log("3Stars   "+scoreValue);
        }
        if (GamePlayValues.islevelCompleted && timeLeft >= twoStarTime && timeLeft < threeStarTime)
        {
            Debug.Log("2Stars");
            PlayerPrefs.SetInt("GameScore", scoreValue + 200);
            star3.color = Color.gray;
        }
        if (GamePlayValues.islevelCompleted && timeLeft <= twoStarTime)
        {
            PlayerPrefs.SetInt("GameScore", scoreValue + 100);
            Debug.Log("1 Star");
            star2.color = Color.gray;
            star3.color =Color.gray;
        }
        // When seconds reach 0 with minutes left, one minute is taken and seconds restart at 59,
        // so 2:00 becomes 1:59.
        if(secondsRemaining ==0 && minuites !=0)
        {
            minuites--;
            secondsRemaining = 59;
        }
        // isLvlfld makes this branch run once, so the fail sound is enabled and the timer hidden
        // only on the first frame at 0:00.
        if (minuites == 0 && secondsRemaining == 0 && !isLvlfld)
        {
            Debug.Log("time end");
            GamePlayValues.isLevelFailed = true;
            LvlFailSound.GetComponent<AudioSource>().enabled = true;
            this.timerText.gameObject.SetActive(false);
            isLvlfld = true;
        }
        // Seconds are not zero-padded, so one minute nine seconds shows as "1 : 9".
        this.timerText.text =minuites+" : "+secondsRemaining;
    }
    void secondsTimeRemaining()
    {
        secondsRemaining--;
    }
}

/*
 * Tracks lap counts and race time and decides how the race ends. Each Update copies the player's
 * lap from CheckpointController's static currentLap and each AI's lap into enemiesCurrentLap, and
 * refreshes racingTime while raceStarted is set. It then checks for a win and a loss and shows the
 * matching panel. A win pauses the stopwatch, grades its time into zero to three stars and sets
 * Time.timeScale to 0. A loss pauses the stopwatch and time scale the same way.
 */
using UnityEngine;
using Kart;
using UnityEngine.UI;

public class GameState : MonoBehaviour {

    public int playerCurrentLap;
    
    public GameObject[] enemiesGOs;
    public int[] enemiesCurrentLap;


    private CheckpointController checkpointController;
    private string[] enemiesTags;
    private AIKartController[] aiKartControllers;
    private PauseManager pauseManager;

    [Space(5)]
    public GameObject victoryPanel;
    public GameObject loosePanel;
    public Text victoryPanelTimeText;

    [Space(5)]
    public int totalLaps = 3;

    [Space(5)]
    public int totalStars;
    public float oneStarTime;
    public float twoStarsTime;
    public float threeStarsTime;
    public Image startLeft;
    public Image startCenter;
    public Image startRight;

    public Color noStarColor;
    public Color StarColor;


    public StopWatch stopWatch;


    [Space(5)]
    public float startTime;
    public string racingTime;

    public bool raceStarted;
    public float guiTimeExport;
    public bool victoryTesting;

    public bool playerLoose;
    public bool playerWin;
    public float timeFromStopWatch;

	// Use this for initialization

    void Awake () {

        checkpointController = FindObjectOfType<CheckpointController>();
        // This collects every AIKartController in the scene, independent of enemiesGOs, and both
        // the lap array and the loss check use this list.
        aiKartControllers = FindObjectsOfType<AIKartController>();
        pauseManager = FindObjectOfType<PauseManager>();
    }

	void Start () {

	    enemiesTags = new string[enemiesGOs.Length];

        for (int i = 0; i < enemiesGOs.Length; i++)
        {
            enemiesTags[i] = enemiesGOs[i].tag;
        }

        startTime = Time.time;

	}
	
	// Update is called once per frame
	void Update () {

        playerCurrentLap = CheckpointController.currentLap;

        // The array is reallocated every frame, so its length always matches aiKartControllers.
        enemiesCurrentLap = new int[aiKartControllers.Length];

        for (int i = 0; i < enemiesCurrentLap.Length; i++)
        {
            enemiesCurrentLap[i] = aiKartControllers[i].currentLap;

        }


        if(raceStarted){
            
            float t = Time.time - startTime;

            // For example, t = 125.437 gives 2 minutes, 5 seconds and 43 hundredths, shown as
            // 02:05:43.
            int minutes = (int)t / 60;
            int seconds = (int)t % 60;
            int hundredths = (int)(t * 100.0f) % 100;

            racingTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, hundredths);

            guiTimeExport = t;

        }

        PlayerWin();
        PlayerLoose();

       

        if (playerLoose){

            loosePanel.SetActive(true);
        }

        if (playerWin)
        {

            victoryPanel.SetActive(true);
        }
	
	}

    public void PlayerWin()
    {

        // The win needs currentLap to equal totalLaps exactly. It runs again every frame while
        // that holds, even after timeScale is 0, because Update keeps running.
        if (playerCurrentLap == totalLaps)
        {
            victoryPanelTimeText.text = stopWatch.digitalDisplayTimeString;
            stopWatch.m_Timer.Paused = true;
            timeFromStopWatch = stopWatch.timeFromTimer;
            playerWin = true;
            CalculateStarsSystem();
            Time.timeScale = 0;
        }
    }

    public void PlayerLoose()
    {
        for (int i = 0; i < aiKartControllers.Length; i++)
        {

            // Any AI whose lap count equals totalLaps makes the race a loss, and the loop checks
            // every AI rather than stopping at the first match.
            if (aiKartControllers[i].currentLap == totalLaps)
            {
                playerLoose = true;
                stopWatch.m_Timer.Paused = true;
                Time.timeScale = 0;


            }

        }
    }

    void PauseTheGameAfter()
    {
        pauseManager.Pause();
    }

    void CalculateStarsSystem(){

        //1 STAR
        if (timeFromStopWatch < oneStarTime && timeFromStopWatch > twoStarsTime)
        {
            startLeft.color = StarColor;
            startCenter.color = noStarColor;
            startRight.color = noStarColor;
            totalStars = 1;

        } else if (timeFromStopWatch < twoStarsTime && timeFromStopWatch > threeStarsTime) //2 STARS
        {

            startLeft.color = StarColor;
            startCenter.color = StarColor;
            startRight.color = noStarColor;
            totalStars = 2;
        }
        else if (timeFromStopWatch < threeStarsTime) //3 STARS
        {

            startLeft.color = StarColor;
            startCenter.color = StarColor;
            startRight.color = StarColor;
            totalStars = 3;
        } else //Zero STARS
        {
            startLeft.color = noStarColor;
            startCenter.color = noStarColor;
            startRight.color = noStarColor;
            totalStars = 0;
        }


    }
    
}

/*
 * Runs the in-game interface by reading saved level progress from PlayerPrefs at start, then
 * polling the static GamePlayValues flags each frame to show the paused, completed or failed panel
 * once and freeze time. Button handlers clear those flags, restore time and load scenes. The
 * control-mode handlers keep exactly one of three mode flags set and grey out its button. Other
 * handlers set public movement booleans while a button is held, and toggle the siren, headlight
 * and brake-light objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINController : MonoBehaviour {

    public Sprite[] musicImages;
    public GameObject gamePaused;
    public GameObject levelCompleted;
    public GameObject levelFailed;
    public GameObject gamePlay;

    public Text scoreText;
    public Text pausedScoreText;
    public Text failedScoreText;
    public Text completedScoreText;

    private int scoreValue = 0;
    /// <summary>
    /// Read only in Start, so it holds the unlock count as of scene load.
    /// </summary>
    private int unLockedLevels;
    private int levelNo;

    /// <summary>
    /// Latches once a panel has been shown, so Update acts once per event; handlers that resume
    /// play in this scene clear it together with the flags.
    /// </summary>
    private bool isMessageShown = false;

    public CarUserControl cu;
    public bool isMoveForward = false;
    public bool isMoveBackward = false;
    public bool isMoveRight = false;
    public bool isMoveLeft = false;

    public AudioSource Audio1;
    public bool isSirenPlaying;
    public GameObject SirenLightRed;
    public GameObject SirenLightBlue;
    public GameObject HLR;
    public GameObject HLL;
    public GameObject BLR;
    public GameObject BLL;
    public bool isLightOn;

    // Use this for initialization
    void Start () {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with level 0,
        // nothing unlocked and score 0.
        unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        levelNo = PlayerPrefs.GetInt("levelNumber");
        scoreValue = PlayerPrefs.GetInt("GameScore");
        scoreText.text = scoreValue.ToString();
        // Time.timeScale survives scene loads, and the panels below set it to 0, so it is restored
        // here.
        Time.timeScale = 1.0f;
        AdsManager.loadChartboostIntrestitial();
        AdsManager.showAdmobIntrestitial();
        AdsManager.loadAdmobIntrestitial();
    }
	
	// Update is called once per frame
	void Update () {
	    // The chain is checked in order, so if several flags are true at once the pause panel
	    // wins.
	    if(GamePlayValues.isGamePaused && !isMessageShown)
        {
            isMessageShown = true;
            Time.timeScale = 0.0f;
           
            scoreValue = PlayerPrefs.GetInt("GameScore");
            pausedScoreText.text = scoreValue.ToString();
            gamePlay.SetActive(false);
            gamePaused.SetActive(true);
			// Each mode button is interactable only when it is not the current mode, matching what
			// the mode handlers below set.
			GameObject.Find("Buttons").GetComponent<Button>().interactable = !GamePlayValues.isButtonsConrtol;
			GameObject.Find("Steering").GetComponent<Button>().interactable = !GamePlayValues.isSteeringConrtol;
			GameObject.Find("Accelerometer").GetComponent<Button>().interactable = !GamePlayValues.isAccelerometerConrtol;

        }
        else if(GamePlayValues.islevelCompleted && !isMessageShown)
        {
            AdsManager.showChartboostIntrestitial();
            isMessageShown = true;
            Time.timeScale = 0.0f;
           
            scoreValue = PlayerPrefs.GetInt("GameScore");
            // Advances the saved level. For example, levelNo 3 with 3 unlocked writes levelNumber
            // 4 and unlockedLevels 4, while with 5 unlocked only levelNumber becomes 4, as this
            // branch only ever raises the unlock count.
            PlayerPrefs.SetInt("levelNumber", levelNo + 1);
            if(levelNo+1 > unLockedLevels)
                PlayerPrefs.SetInt("unlockedLevels", levelNo+1);
            completedScoreText.text = scoreValue.ToString();
            levelCompleted.SetActive(true);
        }
        else if(GamePlayValues.isLevelFailed && !isMessageShown)
        {
            AdsManager.showChartboostIntrestitial();
            isMessageShown = true;
            Time.timeScale = 0.0f;
           
            scoreValue = PlayerPrefs.GetInt("GameScore");
            failedScoreText.text = scoreValue.ToString();
            levelFailed.SetActive(true);
        }
    }

    public void OnMenuClick()
    {
        AdsManager.loadHeyzapIntrestitial();
        isMessageShown = false;
        // GamePlayValues fields are static and outlive the scene load, so leaving any flag true
        // would make the next UINController open a panel on its first frame.
        GamePlayValues.isGamePaused = false;
        GamePlayValues.islevelCompleted = false;
        GamePlayValues.isLevelFailed = false;
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        Application.LoadLevel("UIMainMenu");
    }
    public void OnRestartClick()
    {
        GamePlayValues.isGamePaused = false;
        GamePlayValues.islevelCompleted = false;
        GamePlayValues.isLevelFailed = false;
        isMessageShown = false;
        Time.timeScale = 1.0f;
     
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        gamePlay.SetActive(true);
        // Reloads the current scene; the panel changes above are discarded along with it. The
        // saved level goes back to this one, as a win may have advanced it.
        PlayerPrefs.SetInt("levelNumber", levelNo);
        Application.LoadLevel(Application.loadedLevel);
    }
    public void OnResumeClick()
    {
        GamePlayValues.islevelCompleted = false;
        GamePlayValues.isLevelFailed = false;
        // Clearing the latch lets a later pause show its panel again; no scene is loaded, so play
        // continues where it stopped.
        isMessageShown = false;
        Time.timeScale = 1.0f;
       
        GamePlayValues.isGamePaused = false;
        gamePaused.SetActive(false);
        gamePlay.SetActive(true);
    }

    public void OnButtonControlClick()
    {
        // Exactly one of the three mode flags is left true; the other two mode handlers follow the
        // same pattern.
        GamePlayValues.isButtonsConrtol = true;
        GamePlayValues.isSteeringConrtol = false;
        GamePlayValues.isAccelerometerConrtol = false;

        GameObject.Find("Buttons").GetComponent<Button>().interactable = false;
        GameObject.Find("Steering").GetComponent<Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;
    }

    public void OnSteeringControlClick()
    {
        GamePlayValues.isButtonsConrtol = false;
        GamePlayValues.isSteeringConrtol = true;
        GamePlayValues.isAccelerometerConrtol = false;

        GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
        GameObject.Find("Steering").GetComponent<Button>().interactable = false;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;
    }

    public void OnAccelerometerControlClick()
    {
        GamePlayValues.isButtonsConrtol = false;
        GamePlayValues.isSteeringConrtol = false;
        GamePlayValues.isAccelerometerConrtol = true;

        GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
        GameObject.Find("Steering").GetComponent<Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = false;
    }

    public void OnMusicOnClick()
    {
        GamePlayValues.isMusicOn = !GamePlayValues.isMusicOn;
        // Index 0 is shown when music is on and index 1 when it is off, so musicImages needs at
        // least two sprites.
        GameObject.Find("On").GetComponent<Button>().image.overrideSprite = GamePlayValues.isMusicOn ? musicImages[0] : musicImages[1];
    }

    public void OnMoreGamesClick()
    {
        Application.OpenURL("market://search?q=pub:Sample Developer");
    }
    public void OnNextClick()
    {
        isMessageShown = false;
        GamePlayValues.isGamePaused = false;
        GamePlayValues.islevelCompleted = false;
        GamePlayValues.isLevelFailed = false;
        Time.timeScale = 1.0f;
        Debug.Log("next = timescale 1");
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        gamePlay.SetActive(true);
        // Reads the value the completion branch already advanced, so finishing level 3 loads scene
        // Level4; without that write it reloads the saved current level.
        levelNo = PlayerPrefs.GetInt("levelNumber");
        Debug.Log(levelNo + " ===== ");
        Application.LoadLevel("Level" + levelNo);
    }
    public void OnPauseClick()
    {

        AdsManager.showAdmobIntrestitial();
        // Only raises the flag; Update freezes time and swaps panels on its next frame.
        GamePlayValues.isGamePaused = true;
    }
    public void OnCameraClick()
    {

    }
    public void OnRespawnClick()
    {
        // Writes levelNumber back to this scene's level before reloading it, undoing any advance a
        // completion made.
        PlayerPrefs.SetInt("levelNumber", levelNo);
        Application.LoadLevel(Application.loadedLevel);
    }
    public void OnRaceClickDown()
    {
        // Each movement flag stays true from press to release; the Down and Up handlers must be
        // wired in pairs or a flag can stay set.
        isMoveForward = true;
    }
    public void OnRaceClickUp()
    {
        isMoveForward = false;
    }
    public void OnBreakClickDown()
    {
        isMoveBackward = true;
    }
    public void OnBreakClickUp()
    {
        isMoveBackward = false;
    }
    public void OnRightClickDown()
    {
        isMoveRight = true;
    }
    public void OnRightClickUp()
    {
        isMoveRight = false;
    }
    public void OnLeftClickDown()
    {
        isMoveLeft = true;
    }
    public void OnLeftClickUp()
    {
        isMoveLeft = false;
    }
    public void OnBrakesDown()
    {
        // Sets cu.b and shows BLL and BLR together; OnBrakesUp reverses both.
        cu.b = true;
        BLL.gameObject.SetActive(true);
        BLR.gameObject.SetActive(true);
    }
    public void OnBrakesUp()
    {
        cu.b = false;
        BLL.gameObject.SetActive(false);
        BLR.gameObject.SetActive(false);
    }
    public void OnSirenClick()
    {
        // Toggles by enabling or disabling the Audio1 component and both siren light objects, with
        // isSirenPlaying tracking the current state.
        if(isSirenPlaying)
        {
            Audio1.enabled = false;
            isSirenPlaying = false;
            SirenLightRed.gameObject.SetActive(false);
            SirenLightBlue.gameObject.SetActive(false);
          
        }
        else if(!isSirenPlaying)
        {
            Audio1.enabled = true;
            isSirenPlaying = true;
            SirenLightRed.gameObject.SetActive(true);
            SirenLightBlue.gameObject.SetActive(true);
            
        }
    }
    public void OnHeadLightClick()
    {
        // Same toggle pattern as the siren, showing or hiding HLL and HLR together.
        if (isLightOn)
        {   
            isLightOn = false;
            HLL.gameObject.SetActive(false);
            HLR.gameObject.SetActive(false);
         
        }
        else if(!isLightOn)
        {
            isLightOn = true;
            HLL.gameObject.SetActive(true);
            HLR.gameObject.SetActive(true);
             
        }
    }
}

using UnityEngine;

/// <summary>
/// Main menu screen; gamePanel and exitPanel are swapped so only one shows at a time.
/// </summary>
public class UIMainMenu : MonoBehaviour {

    public GameObject exitPanel;
    public GameObject gamePanel;
    // Use this for initialization
    void Start()
    {
        AdsManager.showHeyzapIntrestitial();
       
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // GetKeyDown fires once per press, so a held Escape asks for one ad and one panel swap.
            AdsManager.showHeyzapIntrestitial();
            gamePanel.SetActive(false);
            exitPanel.SetActive(true);
        }
	}

    public void OnPlayClick()
    {
        Application.LoadLevel("UILevelSelection");
    }
    public void OnMoreGamesClick()
    {
        Application.OpenURL("market://search?q=pub:Example Publisher");
       
    }
    /// <summary>
    /// Reloads the main menu scene itself.
    /// </summary>
    public void OnRemoveAdsClick()
    {
        Application.LoadLevel("UIMainMenu");
    }
    public void OnExitClick()
    {
        AdsManager.showHeyzapIntrestitial();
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

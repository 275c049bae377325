using UnityEngine;
using System.Collections;

public class UISplashScreen : MonoBehaviour {
    // Use this for initialization
    void Start () {
        // Opens the main menu after 3 seconds.
        StartCoroutine(NextScene(3.0f));
    }
	
	// Update is called once per frame
	void Update () {
	    
	}
    IEnumerator NextScene(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel("UIMainMenu");
    }

    /// <summary>
    /// Awake runs before Start, so the ad networks begin loading before the wait starts.
    /// </summary>
    void Awake()
    {
        AdsManager.loadNetworks();
    }
       
}

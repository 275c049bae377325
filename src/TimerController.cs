/*
 * Counts timeRemaining down by one each second, starting one second after start, and shows it as
 * text. While it is exactly zero, each frame sets the global level-failed flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerController : MonoBehaviour {
    public Text timerText;
    public float timeRemaining;
	// Use this for initialization
	void Start () {
        InvokeRepeating("decreaseTimeRemaining", 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
        if (timeRemaining == 0f)
        {
            GamePlayValues.isLevelFailed = true;
            Debug.Log("time end");
        }
        timerText.text = timeRemaining + " Seconds Remaining!";
	}

    void decreaseTimeRemaining()
    {
        timeRemaining--;
    }
}

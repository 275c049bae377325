/*
 * Holds four public movement flags for on-screen buttons, and each handler also logs the press or
 * release. Each Down handler sets its flag and each Up handler clears it, so a flag stays true
 * while its button is held, as long as both events are wired.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
    public bool isMoveForward;
    public bool isMoveBackward;
    public bool isMoveRight;
    public bool isMoveLeft;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnRaceClickDown()
    {
        isMoveForward = true;
        Debug.Log("race down");
    }

    public void OnRaceClickUp()
    {
        isMoveForward = false;
        Debug.Log("race up");
    }

    public void OnBreakClickDown()
    {
        isMoveBackward = true;
        Debug.Log("break down");
    }

    public void OnBreakClickUp()
    {
        isMoveBackward = false;
        Debug.Log("break up");
    }

    public void OnRightClickDown()
    {
        Debug.Log("right down");
        isMoveRight = true;
    }

    public void OnRightClickUp()
    {
        Debug.Log("right up");
        isMoveRight = false;
    }

    public void OnLeftClickDown()
    {
        Debug.Log("left down");
        isMoveLeft = true;
    }

    public void OnLeftClickUp()
    {
        Debug.Log("left up");
        isMoveLeft = false;
    }
}

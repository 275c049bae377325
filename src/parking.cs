/*
 * When this object is tagged Bus, tracks whether both its front- and back-tagged markers are
 * inside. Entering sets the matching flag, and the enter that finds both set makes
 * isLevelCompleted true. Leaving either marker clears that marker's flag and isLevelCompleted, so
 * completion needs both inside again.
 */
using UnityEngine;

public class parking : MonoBehaviour {
    public bool isFront;
    public bool isBack;
    public bool isLevelCompleted;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (transform.tag == "Bus" && other.collider.tag == "front")
        {
            isFront = true;
        }
        else if (this.transform.tag == "Bus" && other.collider.tag == "back")
        {
            isBack = true;
        }

        if (isFront && isBack && !isLevelCompleted)
        {
            isLevelCompleted = true;
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (this.transform.tag == "Bus" && other.collider.tag == "back")
        {
            isBack = false;
            isLevelCompleted = false;
        }

        if (this.transform.tag == "Bus" && other.collider.tag == "front")
        {
            isFront = false;
            isLevelCompleted = false;
        }
    }
}

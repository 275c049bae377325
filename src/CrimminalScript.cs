/*
 * Polls the captured-bag flag each frame and, once it is set, enables hoMove, shows the time
 * controller, marks the level complete and clears the sniff flag.
 */
using UnityEngine;

public class CrimminalScript : MonoBehaviour {
    public hoMove hm;
    public TargetdBagSCript tg;
    public bool isLevelCompleted;
    public Dog dog;
    public GameObject timeControler;
	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        if (tg.isBagCaptured)
        {
            hm.enabled = true;
            timeControler.gameObject.SetActive(true);
            // Clearing the flag makes this block run once per capture.
            tg.isBagCaptured = false;
            isLevelCompleted = true;
            dog.isSniffed = false;
        }
    }

    
}

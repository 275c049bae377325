/*
 * When an object named train enters this trigger with the scrollbar at zero, the follow camera
 * switches to the prisoners at height 12. The train controls are hidden, the prisoners are shown
 * and the global level-complete flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameController : MonoBehaviour {
    public Scrollbar scrollbar;
    public GameObject trainControl;
    public SmoothFollow sm;
    public GameObject prisineers;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        Debug.Log(collider.gameObject.name);
        if(collider.gameObject.name == "train" && scrollbar.value == 0)
        {
            sm.height = 12;
            sm.target = prisineers.transform;
            trainControl.gameObject.SetActive(false);
            prisineers.gameObject.SetActive(true);
            GamePlayValues.islevelCompleted = true;
        }
    }
}

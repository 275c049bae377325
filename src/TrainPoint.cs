/*
 * When the object named train enters this trigger with the scrollbar at zero, the camera follows
 * the waypoint prisoner at height 10 and that prisoner is shown. The train controls and the
 * train's prisoner are hidden, and the slider value is logged on every entry.
 */
using UnityEngine;
using UnityEngine.UI;
public class TrainPoint : MonoBehaviour {
    public Scrollbar s;
    public SmoothFollow sm;
    public GameObject wpPrisioner;
    public GameObject trainPrisioner;
    public GameObject trainControls;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        Debug.Log(" ====== " + s.value);
        if(collider.gameObject.name == "train" && s.value == 0)
        {
            sm.height = 10;
            sm.target = wpPrisioner.transform;
            wpPrisioner.gameObject.SetActive(true);
            trainControls.gameObject.SetActive(false);
            trainPrisioner.gameObject.SetActive(false);

        }
    }
}

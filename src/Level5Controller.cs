/*
 * When a Bus-tagged object enters this trigger, ends the driving section and starts the train
 * section. The prisoners appear, the four car buttons and CarUserControl are turned off, and the
 * car's Rigidbody is made kinematic so physics no longer moves it. The train controls are then
 * shown and the follow camera moves to the train at height 2.5 and distance 11.77.
 */
using UnityEngine;

public class Level5Controller : MonoBehaviour {
    public GameObject trainControl;
    public GameObject train;
    public CarUserControl cu;
    public GameObject carBtn1;
    public GameObject carBtn2;
    public GameObject carBtn3;
    public GameObject carBtn4;
    public Rigidbody r;
    public GameObject prisioners;
    public SmoothFollow sm;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Bus")
        {
            prisioners.gameObject.SetActive(true);
            carBtn1.gameObject.SetActive(false);
            carBtn2.gameObject.SetActive(false);
            carBtn3.gameObject.SetActive(false);
            carBtn4.gameObject.SetActive(false);
            cu.enabled = false;
            r.isKinematic = true;
            trainControl.gameObject.SetActive(true);
            sm.target = train.transform;
            sm.height = 2.5f;
            sm.distance = 11.77f;
            Debug.Log("level completed");
        }


    }
}

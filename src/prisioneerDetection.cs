/*
 * When Prisoner_01 enters this trigger, swaps the waypoint prisoner for the train prisoner and
 * lowers the camera follow height to 4.23. It also clears isKinematic so physics moves the
 * Rigidbody again.
 */
using UnityEngine;

public class prisioneerDetection : MonoBehaviour {
    public GameObject trainPrisioneer;
    public GameObject wpPrisioneer;
    public SmoothFollow sm;
    public Rigidbody r;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.name == "Prisoner_01")
        {
            sm.height = 4.23f;
            wpPrisioneer.gameObject.SetActive(false);
            r.isKinematic = false;
            trainPrisioneer.gameObject.SetActive(true);
        }
    }
}

/*
 * When a PoliceCar1-tagged collider enters this trigger, moves the police car onto the parking
 * spot and makes its Rigidbody kinematic so it stays there. The camera waypoint is shown and the
 * guide arrow is hidden.
 */
using UnityEngine;

public class ParkingScript : MonoBehaviour {
    public Rigidbody r;
    public GameObject camWP;
    public GameObject arrow;
    public GameObject policecar;
    public GameObject parking;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "PoliceCar1")
        {
            policecar.transform.localPosition = parking.transform.position;
            r.isKinematic = true;
            camWP.gameObject.SetActive(true);
            arrow.gameObject.SetActive(false);
        }
    }
}

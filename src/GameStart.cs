/*
 * Hands control from the officer on foot to the police car. When an object named Police or
 * WayPointDog enters this trigger, the officer and dog are hidden, the four car buttons are shown
 * and the follow camera retargets to the car.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {
    public SmoothFollow sm;
    public GameObject policeCar;
    public GameObject carBtn1;
    public GameObject carBtn2;
    public GameObject carBtn3;
    public GameObject carBtn4;
    public GameObject Policeman;
    public GameObject dog;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.name == "Police" || collider.gameObject.name == "WayPointDog")
        {
            Policeman.gameObject.SetActive(false);
            dog.gameObject.SetActive(false);
            carBtn1.gameObject.SetActive(true);
            carBtn2.gameObject.SetActive(true);
            carBtn3.gameObject.SetActive(true);
            carBtn4.gameObject.SetActive(true);
            sm.target = policeCar.transform;
        }
    }
}

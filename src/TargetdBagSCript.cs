/*
 * When the Dog-tagged object enters this trigger while isSniffed holds, sets isBagCaptured 1.5 s
 * later. CrimminalScript polls that flag and clears it.
 */
using UnityEngine;
using System.Collections;

public class TargetdBagSCript : MonoBehaviour {
    public bool isBagCaptured;
    public Dog dog;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Dog" && dog.isSniffed)
        {
            Debug.Log("in <<<<<<<<<<<<");
            StartCoroutine("RunAfter");
        }
    }

    IEnumerator RunAfter()
    {
        
        yield return new WaitForSeconds(1.5f);
        isBagCaptured = true;
    }
}

using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BagNotDetected : MonoBehaviour {

    public Text BagNotFound;
    public Dog dog;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A coroutine starts each physics step while the dog stays and isSniffed holds; each waits 1
    /// s, then shows the message for 2 s.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Dog" && dog.isSniffed)
        {
            StartCoroutine(Wait());
        }
    }

    IEnumerator Startprinting()
    {
        BagNotFound.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        BagNotFound.gameObject.SetActive(false);
        dog.isSniffed = false;
    }


    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine(Startprinting());
    }
}

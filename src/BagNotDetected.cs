using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BagNotDetected : MonoBehaviour {

    public Text BagNotFound;
    public Dog dog;
    private bool isPrinting;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// While the dog stays and isSniffed holds, one coroutine at a time waits 1 s, then shows the
    /// message for 2 s.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Dog" && dog.isSniffed && !isPrinting)
        {
            isPrinting = true;
            StartCoroutine(Wait());
        }
    }

    IEnumerator Startprinting()
    {
        BagNotFound.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        BagNotFound.gameObject.SetActive(false);
        dog.isSniffed = false;
        isPrinting = false;
    }


    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine(Startprinting());
    }
}

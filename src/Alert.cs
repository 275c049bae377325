using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Alert : MonoBehaviour {
    public Text AlertText;
    public Dog dog;
    public TargetdBagSCript tg;
    private bool isPrinting;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// OnTriggerStay runs every physics step; one two-second alert coroutine runs at a time while
    /// isSniffed holds.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Dog" && dog.isSniffed && !isPrinting)
        {
            isPrinting = true;
            StartCoroutine(Startprinting());
        }
    }

    IEnumerator Startprinting()
    {
        AlertText.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        AlertText.gameObject.SetActive(false);
        tg.isBagCaptured = true;
        dog.isSniffed = false;
        isPrinting = false;
        
    }
}

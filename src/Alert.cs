using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Alert : MonoBehaviour {
    public Text AlertText;
    public Dog dog;
    public TargetdBagSCript tg;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// OnTriggerStay runs every physics step, so a new two-second alert coroutine starts each step
    /// until isSniffed is cleared.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Dog" && dog.isSniffed)
        {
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
        
    }
}

using UnityEngine;

public class LevelFailed : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        // Any civillian-tagged object entering fails the level and freezes time.
        if (collider.gameObject.tag == "civillian" )
        {
            Debug.Log("LevelFailed");
            GamePlayValues.isLevelFailed = true;
            Time.timeScale = 0f;
        }
    }

}

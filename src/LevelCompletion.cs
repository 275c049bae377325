/*
 * Completes the level when a civillian-tagged body collides after the bag capture and while the
 * dog's jump is active. It adds 1000 to the saved GameScore, freezes time and clears both flags so
 * the block fires once.
 */
using UnityEngine;

public class LevelCompletion : MonoBehaviour {
    public CrimminalScript cs;
    public Dog dog;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "civillian" && cs.isLevelCompleted && dog.isJump)
        {
            GamePlayValues.islevelCompleted = true;
            Debug.Log("LevelCompleted");
            PlayerPrefs.SetInt("GameScore", PlayerPrefs.GetInt("GameScore") + 1000);
            Time.timeScale = 0f;
            dog.isJump = false; 
            cs.isLevelCompleted = false;
        }
    }
}

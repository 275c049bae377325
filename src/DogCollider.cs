/*
 * Attaches the first GrainSack that collides with this object as its child and disables the sack's
 * BoxCollider, so it is carried along. IsAlreadyCollided then blocks any later sack.
 */
using UnityEngine;

public class DogCollider : MonoBehaviour {
    public bool IsAlreadyCollided ;
    public GameObject Arrowpoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log(IsAlreadyCollided + " = Start Name of Collider = " + collision.collider.transform.tag);
        if (collision.collider.transform.tag == "GrainSack"   && IsAlreadyCollided == false)
        {
            
            IsAlreadyCollided = true;
            // Reparenting keeps the sack's world position, and from then on it moves with this
            // transform.
            collision.collider.transform.parent = this.transform;
            if (collision.collider.tag == "GrainSack")
            {
                collision.collider.GetComponent<BoxCollider>().enabled = false;
            }
            
        }

    }
}

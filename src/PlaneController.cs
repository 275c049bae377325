/*
 * Moves the Train object forward by a speed that eases toward 1 while the slider value exceeds it
 * and decays toward 0 otherwise. It also switches between two audio sources at slider value 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneController : MonoBehaviour {
    public AudioSource[] Audio;
    public Scrollbar s;
    private float speed;
    public float minimum;
    public GameObject Train;
    public float maximum = 25F;
    
    void Start()
    {

    }
    void Update()
    {
        if (s.value >= 0.5f)
        {
            Audio[0].enabled = true;
            Audio[1].enabled = false;
        }
        else if (s.value < 0.5f)
        {
            Audio[0].enabled = false;
            Audio[1].enabled = true;
        }
        Audio = GetComponents<AudioSource>();
        if (speed < s.value)
        {
            // speed eases toward 1 at a slider-scaled rate, e.g. speed 0, slider 0.5, deltaTime
            // 0.02 gives 0.01.
            speed = Mathf.Lerp(speed, 1, s.value * Time.deltaTime * 1f);
        }
        else
        {
            // With the slider at or below speed, speed decays by a deltaTime fraction; speed 0.5
            // at deltaTime 0.02 becomes 0.49.
            speed = Mathf.Lerp(speed, 0, Time.deltaTime * 1f);
        }
        // speed is distance per frame.
        Train.gameObject.transform.Translate(new Vector3(0, 0, speed));
    }
}

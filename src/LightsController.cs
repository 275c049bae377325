/*
 * Finds Light-tagged objects at start and toggles their Light components every 0.1 s after a 0.01
 * s delay, making them blink.
 */
using UnityEngine;

public class LightsController : MonoBehaviour
{
    [SerializeField]
    private Light[] _lights = new Light[2];

    // Use this for initialization
    private void Start()
    {
        GameObject[] _currLights = GameObject.FindGameObjectsWithTag("Light");
        for(int i = 0; i < _currLights.Length; i++)
            _lights[i] = _currLights[i].GetComponent<Light>();

        InvokeRepeating("Blink", 0.01f, 0.1f);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void Blink()
    {
        foreach (Light item in _lights)
        {
            // Flipping each light keeps it in or out of phase with the others according to its
            // starting state.
            item.enabled = !item.enabled;
        }
    }
}

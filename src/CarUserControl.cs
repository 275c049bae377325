using UnityEngine;

/// <summary>
/// Police car input: drives with the UINController buttons, steers by tilt under the
/// accelerometer scheme, and stays put while b (the brake button) is held.
/// </summary>
public class CarUserControl : MonoBehaviour {
    public bool b;
    public UINController ui;
    public float speed = 10f;
    public float turnSpeed = 60f;

	// Update is called once per frame
	void Update () {
        if (b)
            return;
        float move = 0f;
        if (ui.isMoveForward)
            move = speed;
        else if (ui.isMoveBackward)
            move = -speed;
        float turn = 0f;
        if (GamePlayValues.isAccelerometerConrtol)
            turn = Input.acceleration.x;
        else if (ui.isMoveRight)
            turn = 1f;
        else if (ui.isMoveLeft)
            turn = -1f;
        transform.Translate(Vector3.forward * (move * Time.deltaTime));
        transform.Rotate(0.0f, turn * turnSpeed * Time.deltaTime, 0.0f);
    }
}

/*
 * Holds process-wide static flags for control mode, music and the pause, completion and failure
 * states, shared across scenes.
 */
using UnityEngine;

public class GamePlayValues : MonoBehaviour {
    public static bool isSteeringConrtol = true;
    public static bool isButtonsConrtol = false;
    public static bool isAccelerometerConrtol = false;

    public static bool isMusicOn = true;
    public static bool isGamePaused = false;
    public static bool islevelCompleted = false;
    public static bool isLevelFailed = false;


}

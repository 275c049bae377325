/*
 * Stands in for Unity in tests: the constructor resets the scene and every static setting the
 * scripts share, so each test starts alike, and the helpers build objects, step frames of fixed
 * length and check results. Parallel test runs are turned off because all of this state is shared
 * statics.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does Unity's part for a test: a new scene with nothing saved, objects built in code, frames run.
/// </summary>
public abstract class Host
{
    protected Host()
    {
        PlayerLoop.EndScene();
        Application.calls.Clear();
        Application.loadedLevel = 0;
        PlayerPrefs.DeleteAll();
        Input.heldKeys.Clear();
        Input.acceleration = Vector3.zero;
        Time.timeScale = 1f;
        GamePlayValues.isSteeringConrtol = true;
        GamePlayValues.isButtonsConrtol = false;
        // With the accelerometer flag false, CarUserControl turns by its right and left buttons
        // rather than by Input.acceleration.
        GamePlayValues.isAccelerometerConrtol = false;
        GamePlayValues.isMusicOn = true;
        GamePlayValues.isGamePaused = false;
        GamePlayValues.islevelCompleted = false;
        GamePlayValues.isLevelFailed = false;
    }

    protected static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    protected static T Make<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    /// <summary>Runs frames of 0.1 s for the given seconds, doing eachFrame before each one.</summary>
    protected static void Run(float seconds, Action eachFrame = null)
    {
        // For example, 1 s runs 10 frames; rounding keeps float error in the division from
        // dropping or adding a frame.
        for (int i = 0; i < Math.Round(seconds / 0.1f); i++)
        {
            // The callback runs before the frame, so input it sets is seen by that frame's Update.
            if (eachFrame != null) eachFrame();
            PlayerLoop.Frame(0.1f);
        }
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " expected, was " + actual);
    }

    protected static string LastCall() { return Application.calls[Application.calls.Count - 1]; }

    /// <summary>The dog as its level holds it: joystick, controller, and a model with Animator and Animation.</summary>
    protected static Dog MakeDog()
    {
        Joystick stick = Make<Joystick>("Stick");
        GameObject go = new GameObject("Dog") { tag = "Dog" };
        go.AddComponent<CharacterController>();
        GameObject model = Obj("Model", go);
        model.AddComponent<Animator>();
        model.AddComponent<Animation>();
        Dog dog = go.AddComponent<Dog>();
        dog.moveJoystickObject = stick.gameObject;
        dog.BearObject = model;
        dog.speed = 6f;
        return dog;
    }

    protected static void Drag(Joystick stick, float x, float y)
    {
        // The position is in screen space; Joystick subtracts its own position and divides by
        // radius, so with the stick at the origin and radius 50, a drag to (25, 0) gives (0.5, 0).
        stick.OnDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(x, y) });
    }
}

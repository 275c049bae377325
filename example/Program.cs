/*
 * Main plays one pass through the game's first scenes, in order. It runs frames on the splash
 * screen until a script records its first request in Application.calls, then opens the main menu
 * and clicks Play. After that it builds the level's objects by hand and plays out a forward walk,
 * a sniff at the bag, the criminal's run and a jump onto the criminal. Each object joins
 * PlayerLoop's static scene list when it is made, and a LoadLevel call destroys every object made
 * before it. Fields are wired after AddComponent, so scripts see them from Start on but not in
 * Awake.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the first scenes: builds each scene's objects in code, runs frames,
/// clicks, drags and delivers the trigger and collision messages, and prints what a player sees.
/// </summary>
static class Program
{
    /// <summary>
    /// Splits the time into 0.1 s frames and rounds the count to the nearest whole number:
    /// Run(0.5f) gives 5 frames, Run(0.1f) gives one, and Run(0.02f) gives none.
    /// </summary>
    static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.1f); i++)
            PlayerLoop.Frame(0.1f);
    }

    /// <summary>
    /// Each call makes a new GameObject. The tag is set before AddComponent, so the component's
    /// Awake already sees it.
    /// </summary>
    static T Make<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    /// <summary>
    /// Objects made this way are skipped by frames, GameObject.Find and FindGameObjectsWithTag
    /// until SetActive(true) is called on them.
    /// </summary>
    static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static void Main()
    {
        Make<UISplashScreen>("UISplashScreen");
        // This loop ends only once some script has added an entry to Application.calls, such as a
        // LoadLevel.
        while (Application.calls.Count == 0)
            Run(0.1f);

        UIMainMenu menu = Make<UIMainMenu>("UIMainMenu");
        // The menu's panels are set after its Awake has run, so the menu only sees them from its
        // Start onward.
        menu.gamePanel = new GameObject("gamePanel");
        menu.exitPanel = Hidden("exitPanel");
        Run(0.1f);
        Console.WriteLine("Main menu: gamePanel shown = " + menu.gamePanel.activeSelf + "; click Play");
        menu.OnPlayClick();

        Console.WriteLine("level loaded: Level1 (the sniffing level)");
        BoxCollider ground = Make<BoxCollider>("Ground");
        // A box 1 high, centred at y = -0.5, has its top at y = 0. It spans x from -20 to 20 and z
        // from -10 to 30.
        ground.transform.position = new Vector3(0f, -0.5f, 10f);
        ground.size = new Vector3(40f, 1f, 40f);
        Joystick stick = Make<Joystick>("MoveJoystick");
        GameObject dogObject = new GameObject("Dog") { tag = "Dog" };
        // The CharacterController is added before Dog, so it already exists when Dog's Awake runs.
        dogObject.AddComponent<CharacterController>();
        GameObject model = new GameObject("DogModel");
        // Parenting keeps the model's world position, and from then on the model moves with the
        // dog.
        model.transform.parent = dogObject.transform;
        model.AddComponent<Animator>();
        model.AddComponent<Animation>();
        Dog dog = dogObject.AddComponent<Dog>();
        dog.moveJoystickObject = stick.gameObject;
        dog.BearObject = model;
        dog.speed = 6f;

        GameObject bag = new GameObject("Bag");
        bag.transform.position = new Vector3(0f, 0f, 3f);
        TargetdBagSCript tg = bag.AddComponent<TargetdBagSCript>();
        Alert alert = bag.AddComponent<Alert>();
        tg.dog = alert.dog = dog;
        alert.tg = tg;
        alert.AlertText = Hidden("AlertText").AddComponent<Text>();
        alert.AlertText.text = "Bag found!";

        BoxCollider criminal = Make<BoxCollider>("Criminal", "civillian");
        criminal.transform.position = new Vector3(2f, 0f, 5f);
        hoMove run = criminal.gameObject.AddComponent<hoMove>();
        // The mover starts disabled, so frames skip it and the criminal stands still until some
        // script enables it.
        run.enabled = false;
        // The path goes from (2,0,5) to (2,0,15) and then to (12,0,15), which is 10 units per leg
        // and 20 in all.
        run.waypoints = new[] { new GameObject("WP1").transform, new GameObject("WP2").transform };
        run.waypoints[0].position = new Vector3(2f, 0f, 15f);
        run.waypoints[1].position = new Vector3(12f, 0f, 15f);
        TimerController timer = Hidden("TimeController").AddComponent<TimerController>();
        timer.timerText = Make<Text>("TimerText");
        timer.timeRemaining = 30f;
        CrimminalScript cs = criminal.gameObject.AddComponent<CrimminalScript>();
        cs.hm = run;
        cs.tg = tg;
        cs.dog = dog;
        cs.timeControler = timer.gameObject;
        // The dog's script that wins when it hits the civillian-tagged criminal mid-jump.
        LevelCompletion completion = dogObject.AddComponent<LevelCompletion>();
        completion.cs = cs;
        completion.dog = dog;

        UINController ui = Make<UINController>("UINController");
        ui.gamePlay = new GameObject("GamePlay");
        ui.gamePaused = Hidden("GamePaused");
        ui.levelCompleted = Hidden("LevelCompleted");
        ui.levelFailed = Hidden("LevelFailed");
        ui.scoreText = Make<Text>("Score");
        ui.pausedScoreText = Make<Text>("PausedScore");
        ui.failedScoreText = Make<Text>("FailedScore");
        ui.completedScoreText = Make<Text>("CompletedScore");
        SmoothFollow cam = Make<SmoothFollow>("Main Camera");
        cam.target = dogObject.transform;
        // This one frame runs the Start of every level script, now that all their references are
        // set.
        Run(0.1f);

        // The stick sits at the origin with a radius of 50, so a pointer at (0,50) gives a stick
        // position of (0,1), full forward, for the next 5 frames.
        stick.OnDrag(new PointerEventData { position = new Vector2(0f, 50f) });
        Run(0.5f);
        stick.OnPointerUp(new PointerEventData());
        Run(0.1f);
        Console.WriteLine("Dog walked to the bag: dog at " + dogObject.transform.position + ", camera at " + cam.transform.position);
        dog.SniffBtnClick();
        // Each script on the bag is called with the dog's collider, which is its
        // CharacterController, the first Collider on the dog.
        bag.SendMessage("OnTriggerEnter", dogObject.collider);
        bag.SendMessage("OnTriggerStay", dogObject.collider);
        Console.WriteLine("Dog sniffs the bag; shown: \"" + alert.AlertText.text + "\" = " + alert.AlertText.gameObject.activeSelf);
        // Frames go on until some script enables the criminal's hoMove.
        while (!run.enabled)
            Run(0.1f);
        Console.WriteLine("Bag captured: the criminal runs from " + criminal.transform.position);
        Run(3f);
        Console.WriteLine("Criminal at " + criminal.transform.position + "; timer: " + timer.timerText.text
            + "; alert shown = " + alert.AlertText.gameObject.activeSelf);

        dog.JumpButton_Click();
        // The collision is sent right after the jump click, with no frame in between. It carries
        // the criminal's BoxCollider, which is tagged civillian.
        dogObject.SendMessage("OnCollisionEnter", new Collision(criminal));
        Run(0.1f);
        // GetInt gives 0 if no script has stored "levelNumber".
        Console.WriteLine("Dog jumps on the criminal: level completed panel shown = " + ui.levelCompleted.activeSelf
            + "; score " + ui.completedScoreText.text + "; next level " + PlayerPrefs.GetInt("levelNumber"));
    }
}

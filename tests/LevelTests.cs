/*
 * Drives the level scripts through scripted scenes: each test builds the GameObjects and
 * references a level needs, advances time with Run, sends trigger and collision messages by name
 * through SendMessage, and asserts on the flags and UI state that result. The scripts report
 * through GamePlayValues, PlayerPrefs and Time.timeScale, so assertions read those shared values.
 * Label and CarPoint build shared fixtures, and Stay repeats a trigger-stay message so timed
 * detection logic sees continuous contact.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Host
{
    /// <summary>
    /// Builds a Text that starts inactive, so a test can tell whether a script has shown it by
    /// checking activeSelf afterwards.
    /// </summary>
    static Text Label(string name)
    {
        Text text = Make<Text>(name);
        text.gameObject.SetActive(false);
        return text;
    }

    /// <summary>The dog stays in the trigger: a stay message each frame.</summary>
    static void Stay(GameObject trigger, Dog dog, float seconds)
    {
        Run(seconds, () => trigger.SendMessage("OnTriggerStay", dog.collider));
    }

    [Fact]
    public void SniffedBagLetsTheCriminalRunAndTheJumpCatchesHim()
    {
        // The dog sniffs the target bag and keeps staying in it. After about 1.5 seconds the
        // criminal starts running and the timer appears. A jump collision with the criminal then
        // completes the level.
        Dog dog = MakeDog();
        LevelCompletion completion = dog.gameObject.AddComponent<LevelCompletion>();
        GameObject bag = new GameObject("Bag");
        TargetdBagSCript tg = bag.AddComponent<TargetdBagSCript>();
        Alert alert = bag.AddComponent<Alert>();
        // One Dog instance is shared by the bag, the alert and the completion check, so a sniff on
        // it is seen by all three.
        tg.dog = alert.dog = completion.dog = dog;
        alert.tg = tg;
        alert.AlertText = Label("AlertText");
        BoxCollider criminal = Make<BoxCollider>("Criminal", "civillian");
        hoMove run = criminal.gameObject.AddComponent<hoMove>();
        // Disabled at start so the later assertion shows that the sniff sequence, not setup,
        // turned the run on.
        run.enabled = false;
        run.waypoints = new[] { Obj("WP1").transform };
        // The single waypoint lies 20 units ahead on z; the criminal passing z = 4 later shows the
        // run is moving it.
        run.waypoints[0].position = new Vector3(0f, 0f, 20f);
        CrimminalScript cs = criminal.gameObject.AddComponent<CrimminalScript>();
        cs.hm = run;
        cs.tg = tg;
        cs.dog = dog;
        completion.cs = cs;
        TimerController timer = Make<TimerController>("Timer");
        timer.timerText = Make<Text>("TimerText");
        // Starts at 30 seconds and inactive; the criminal script is expected to activate it, and
        // about a second of countdown later it reads 29.
        timer.timeRemaining = 30f;
        timer.gameObject.SetActive(false);
        cs.timeControler = timer.gameObject;
        // One short step lets the components run their start-up code before any message is sent.
        Run(0.1f);

        dog.SniffBtnClick();
        bag.SendMessage("OnTriggerEnter", dog.collider);
        Stay(bag, dog, 0.1f);
        Assert.True(alert.AlertText.gameObject.activeSelf);
        // Stay time totals 1.4 s here, still short of the point where the criminal starts running.
        Stay(bag, dog, 1.3f);
        Assert.False(run.enabled);
        // Total 1.6 s of stay: by now the criminal script has enabled the run, shown the timer and
        // marked itself completed.
        Stay(bag, dog, 0.2f);
        Assert.True(run.enabled && timer.gameObject.activeSelf && cs.isLevelCompleted);
        // About 1.1 s later the alert text has been hidden again while the criminal keeps moving.
        Stay(bag, dog, 1.1f);
        Assert.False(alert.AlertText.gameObject.activeSelf);
        Assert.True(criminal.transform.position.z > 4f);
        Assert.Equal("29 Seconds Remaining!", timer.timerText.text);
        // A second sniff click followed by more stay ends with isSniffed set.
        dog.SniffBtnClick();
        Stay(bag, dog, 0.1f);
        Assert.True(dog.isSniffed);

        dog.JumpButton_Click();
        // The jump followed by a collision with the criminal's collider ends the level: completed
        // flag, a score of 1000 in PlayerPrefs, and time frozen at scale 0.
        dog.gameObject.SendMessage("OnCollisionEnter", new Collision(criminal));
        Assert.True(GamePlayValues.islevelCompleted);
        Assert.Equal(1000, PlayerPrefs.GetInt("GameScore"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void WrongBagShowsNotFoundAndEscapingCivillianFails()
    {
        // A stay message before any sniff leaves the not-found label hidden. After a sniff, one
        // second of stay shows it, and two more seconds hide it again.
        Dog dog = MakeDog();
        BagNotDetected wrong = Make<BagNotDetected>("WrongBag");
        wrong.dog = dog;
        wrong.BagNotFound = Label("NotFound");
        Run(0.1f);
        wrong.gameObject.SendMessage("OnTriggerStay", dog.collider);
        Run(0.5f);
        Assert.False(wrong.BagNotFound.gameObject.activeSelf);
        dog.SniffBtnClick();
        Stay(wrong.gameObject, dog, 1f);
        Assert.True(wrong.BagNotFound.gameObject.activeSelf);
        Stay(wrong.gameObject, dog, 2f);
        Assert.False(wrong.BagNotFound.gameObject.activeSelf);
        dog.SniffBtnClick();
        Stay(wrong.gameObject, dog, 0.3f);
        Assert.True(dog.isSniffed);

        // The exit trigger ignores the dog. It fails the level only for the collider made with
        // "civillian", and then freezes time.
        LevelFailed exit = Make<LevelFailed>("Exit");
        exit.gameObject.SendMessage("OnTriggerEnter", dog.collider);
        Assert.False(GamePlayValues.isLevelFailed);
        exit.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("Criminal", "civillian"));
        Assert.True(GamePlayValues.isLevelFailed);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void CountdownFailsTheLevelAtZero()
    {
        // Counting from 3: at 0.1 s the text reads 3 and at 1.2 s it reads 2 with the level still
        // running. The shown number is not truncated, since 2.9 seconds left shows as 3. By 3.2 s
        // it reads 0 rather than a negative value, and the level has failed.
        TimerController timer = Make<TimerController>("Timer");
        timer.timerText = Make<Text>("TimerText");
        timer.timeRemaining = 3f;
        Run(0.1f);
        Assert.Equal("3 Seconds Remaining!", timer.timerText.text);
        Run(1.1f);
        Assert.Equal("2 Seconds Remaining!", timer.timerText.text);
        Assert.False(GamePlayValues.isLevelFailed);
        Run(2f);
        Assert.Equal("0 Seconds Remaining!", timer.timerText.text);
        Assert.True(GamePlayValues.isLevelFailed);
    }

    /// <summary>The point where the policeman (or the dog's waypoint) reaches the car.</summary>
    static GameStart CarPoint()
    {
        GameStart start = Make<GameStart>("CarPoint");
        start.sm = Make<SmoothFollow>("Camera");
        start.policeCar = Obj("PoliceCar");
        // The four car buttons start inactive so a test can see the trigger turn them on.
        start.carBtn1 = Obj("Btn1", null, false);
        start.carBtn2 = Obj("Btn2", null, false);
        start.carBtn3 = Obj("Btn3", null, false);
        start.carBtn4 = Obj("Btn4", null, false);
        start.Policeman = Obj("Police");
        start.dog = Obj("Dog");
        return start;
    }

    [Fact]
    public void OnFootToTheCarThenParking()
    {
        GameStart start = CarPoint();
        // When the policeman's collider enters, the policeman and dog are hidden, the car buttons
        // appear and the camera switches to follow the car.
        start.gameObject.SendMessage("OnTriggerEnter", start.Policeman.AddComponent<BoxCollider>());
        Assert.False(start.Policeman.activeSelf || start.dog.activeSelf);
        Assert.True(start.carBtn1.activeSelf && start.carBtn2.activeSelf && start.carBtn3.activeSelf && start.carBtn4.activeSelf);
        Assert.Same(start.policeCar.transform, start.sm.target);

        ParkingScript spot = Make<ParkingScript>("ParkingTrigger");
        spot.policecar = start.policeCar;
        spot.r = start.policeCar.AddComponent<Rigidbody>();
        spot.camWP = Obj("CamWP", null, false);
        spot.arrow = Obj("Arrow");
        spot.parking = Obj("Spot");
        spot.parking.transform.position = new Vector3(10f, 0f, 20f);
        // The collider made with "PoliceCar1" entering the parking trigger snaps the car to the
        // spot at (10, 0, 20), makes its body kinematic, shows the camera waypoint and hides the
        // arrow.
        spot.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("CarBody", "PoliceCar1"));
        Near(new Vector3(10f, 0f, 20f), start.policeCar.transform.position);
        Assert.True(spot.r.isKinematic && spot.camWP.activeSelf);
        Assert.False(spot.arrow.activeSelf);

        // The bus counts as parked only while both its front and back colliders are inside; when
        // either leaves, isLevelCompleted is cleared again.
        parking bus = Make<parking>("Bus", "Bus");
        BoxCollider front = Make<BoxCollider>("Front", "front"), back = Make<BoxCollider>("Back", "back");
        bus.gameObject.SendMessage("OnTriggerEnter", front);
        Assert.False(bus.isLevelCompleted);
        bus.gameObject.SendMessage("OnTriggerEnter", back);
        Assert.True(bus.isLevelCompleted);
        bus.gameObject.SendMessage("OnTriggerExit", front);
        Assert.False(bus.isLevelCompleted);
    }

    [Fact]
    public void BusBringsPrisonersToTheTrainAndTheTrainCompletesTheLevel()
    {
        // Walks the train level end to end. The bus reaches the station, the slider drives the
        // train to the prisoner point, and the prisoner boards. Stopping at the end trigger
        // completes the level.
        SmoothFollow cam = Make<SmoothFollow>("Camera");
        Scrollbar slider = Make<Scrollbar>("Slider");
        BoxCollider train = Make<BoxCollider>("train");
        Level5Controller station = Make<Level5Controller>("Station");
        station.sm = cam;
        station.train = train.gameObject;
        station.trainControl = Obj("TrainControl", null, false);
        station.prisioners = Obj("Prisoners", null, false);
        station.cu = Make<CarUserControl>("PoliceCar");
        station.r = station.cu.gameObject.AddComponent<Rigidbody>();
        station.carBtn1 = Obj("Btn1");
        station.carBtn2 = Obj("Btn2");
        station.carBtn3 = Obj("Btn3");
        station.carBtn4 = Obj("Btn4");
        // The bus arriving swaps car driving for train controls. Prisoners and train controls are
        // shown and the car body turns kinematic. Car control and its buttons are turned off, and
        // the camera follows the train.
        station.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("Bus", "Bus"));
        Assert.True(station.prisioners.activeSelf && station.trainControl.activeSelf && station.r.isKinematic);
        Assert.False(station.cu.enabled || station.carBtn1.activeSelf || station.carBtn4.activeSelf);
        Assert.Same(train.transform, cam.target);

        PlaneController drive = station.trainControl.AddComponent<PlaneController>();
        drive.Audio = new[] { station.trainControl.AddComponent<AudioSource>(), station.trainControl.AddComponent<AudioSource>() };
        drive.s = slider;
        drive.Train = train.gameObject;
        // With the slider at 1, one second moves the train past z = 0.4 and only the first audio
        // source plays; back at 0 only the second plays.
        slider.value = 1f;
        Run(1f);
        Assert.True(train.transform.position.z > 0.4f);
        Assert.True(drive.Audio[0].enabled && !drive.Audio[1].enabled);
        slider.value = 0f;
        Run(0.1f);
        Assert.True(!drive.Audio[0].enabled && drive.Audio[1].enabled);

        TrainPoint point = Make<TrainPoint>("TrainPoint");
        point.s = slider;
        point.sm = cam;
        point.wpPrisioner = Obj("Prisoner_01", null, false);
        point.trainPrisioner = Obj("TrainPrisoner");
        point.trainControls = station.trainControl;
        // Train arrival hands the camera to the prisoner waypoint and hides the train controls,
        // while the on-train prisoner stays hidden until the door trigger.
        point.gameObject.SendMessage("OnTriggerEnter", train);
        Assert.Same(point.wpPrisioner.transform, cam.target);
        Assert.True(point.wpPrisioner.activeSelf);
        Assert.False(point.trainControls.activeSelf || point.trainPrisioner.activeSelf);

        prisioneerDetection door = Make<prisioneerDetection>("Door");
        door.sm = cam;
        door.wpPrisioneer = point.wpPrisioner;
        door.trainPrisioneer = point.trainPrisioner;
        door.r = train.gameObject.AddComponent<Rigidbody>();
        // Set kinematic first so the assertion shows the door trigger releasing the train body.
        door.r.isKinematic = true;
        door.gameObject.SendMessage("OnTriggerEnter", point.wpPrisioner.AddComponent<BoxCollider>());
        Assert.True(door.trainPrisioneer.activeSelf && !door.wpPrisioneer.activeSelf && !door.r.isKinematic);

        GameController end = Make<GameController>("End");
        end.scrollbar = slider;
        end.sm = cam;
        end.trainControl = station.trainControl;
        end.prisineers = station.prisioners;
        // The end trigger completes the level only with the slider back at 0; at 0.5 the same
        // trigger changes nothing.
        slider.value = 0.5f;
        end.gameObject.SendMessage("OnTriggerEnter", train);
        Assert.False(GamePlayValues.islevelCompleted);
        slider.value = 0f;
        end.gameObject.SendMessage("OnTriggerEnter", train);
        Assert.True(GamePlayValues.islevelCompleted);
        Assert.Same(station.prisioners.transform, cam.target);
    }

    [Fact]
    public void CameraFollowsBehindAndAboveItsTarget()
    {
        // The car at (5, 0, 0) turned 90 degrees about y faces +x. With distance 10 and height 4,
        // the camera should settle 10 units behind at (-5, 4, 0) after five seconds, looking at
        // the car.
        GameStart start = CarPoint();
        Transform car = start.policeCar.transform;
        car.position = new Vector3(5f, 0f, 0f);
        car.Rotate(0f, 90f, 0f);
        start.sm.height = 4f;
        start.sm.distance = 10f;
        // This trigger is what points the camera at the car; the position checks below depend on
        // it.
        start.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("WayPointDog"));
        Run(5f);
        Transform cam = start.sm.transform;
        Near(new Vector3(-5f, 4f, 0f), cam.position);
        Near((car.position - cam.position).normalized, cam.TransformDirection(Vector3.forward));
    }
}

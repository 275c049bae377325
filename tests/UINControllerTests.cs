/*
 * Checks the in-game HUD controller and the car, light and input scripts it drives. Hud builds
 * panels, score texts, and the scheme and music buttons under the pause panel, then runs one step
 * so start-up code has run. AssertButtons reads the selected scheme both from button state and
 * from GamePlayValues. Tests pass state through PlayerPrefs and GamePlayValues, check
 * Time.timeScale, and read scene loads with LastCall.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UINControllerTests : Host
{
    /// <summary>The in-game HUD; the scheme and music buttons sit in the pause panel.</summary>
    static UINController Hud()
    {
        UINController ui = Make<UINController>("HUD");
        ui.gamePlay = Obj("GamePlay");
        ui.gamePaused = Obj("Paused", null, false);
        ui.levelCompleted = Obj("Won", null, false);
        ui.levelFailed = Obj("Failed", null, false);
        foreach (string name in new[] { "Buttons", "Steering", "Accelerometer", "On" })
            Obj(name, ui.gamePaused).AddComponent<Button>();
        ui.scoreText = Make<Text>("Score");
        ui.pausedScoreText = Make<Text>("PausedScore");
        ui.failedScoreText = Make<Text>("FailedScore");
        ui.completedScoreText = Make<Text>("WonScore");
        ui.musicImages = new[] { new Sprite(), new Sprite() };
        Run(0.1f);
        return ui;
    }

    static void AssertButtons(bool buttons, bool steering, bool accelerometer)
    {
        // The selected scheme's button is non-interactable, so each interactable value is the
        // inverse of the matching GamePlayValues flag.
        Assert.Equal(!buttons, GameObject.Find("Buttons").GetComponent<Button>().interactable);
        Assert.Equal(!steering, GameObject.Find("Steering").GetComponent<Button>().interactable);
        Assert.Equal(!accelerometer, GameObject.Find("Accelerometer").GetComponent<Button>().interactable);
        Assert.Equal(buttons, GamePlayValues.isButtonsConrtol);
        Assert.Equal(steering, GamePlayValues.isSteeringConrtol);
        Assert.Equal(accelerometer, GamePlayValues.isAccelerometerConrtol);
    }

    [Fact]
    public void PauseFreezesTimeAndResumeRestores()
    {
        PlayerPrefs.SetInt("GameScore", 700);
        UINController ui = Hud();
        ui.OnPauseClick();
        Run(0.1f);
        Assert.True(ui.gamePaused.activeSelf);
        Assert.False(ui.gamePlay.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("700", ui.pausedScoreText.text);
        // With no scheme chosen in this test, steering is the selected one.
        AssertButtons(false, true, false);
        ui.OnResumeClick();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(ui.gamePlay.activeSelf);
        Assert.False(ui.gamePaused.activeSelf);
    }

    [Theory]
    [InlineData(3, 2, 4)]
    [InlineData(1, 5, 5)]
    public void WonPanelAdvancesLevelAndNextLoadsIt(int level, int unlocked, int unlockedAfter)
    {
        PlayerPrefs.SetInt("levelNumber", level);
        PlayerPrefs.SetInt("unlockedLevels", unlocked);
        PlayerPrefs.SetInt("GameScore", 1500);
        UINController ui = Hud();
        GamePlayValues.islevelCompleted = true;
        Run(0.1f);
        Assert.True(ui.levelCompleted.activeSelf);
        Assert.Equal("1500", ui.completedScoreText.text);
        Assert.Equal(level + 1, PlayerPrefs.GetInt("levelNumber"));
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("unlockedLevels"));
        // A second win after a restart leaves levelNumber at level + 1 instead of advancing it
        // again.
        ui.OnRestartClick();
        ui = Hud();
        GamePlayValues.islevelCompleted = true;
        Run(0.1f);
        Assert.Equal(level + 1, PlayerPrefs.GetInt("levelNumber"));
        ui.OnNextClick();
        // Next loads "Level" plus the new number, for example Level4 in the first case, and
        // restores normal time.
        Assert.Equal("LoadLevel Level" + (level + 1), LastCall());
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FailedPanelThenRestartAndMenu()
    {
        PlayerPrefs.SetInt("GameScore", 200);
        // Restart reloads by the loaded level's index, so setting it to 2 makes the expected call
        // "LoadLevel 2".
        Application.loadedLevel = 2;
        UINController ui = Hud();
        GamePlayValues.isLevelFailed = true;
        Run(0.1f);
        Assert.True(ui.levelFailed.activeSelf);
        Assert.Equal("200", ui.failedScoreText.text);
        Assert.Equal(0f, Time.timeScale);
        ui.OnRestartClick();
        Assert.Equal("LoadLevel 2", LastCall());
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GamePlayValues.isLevelFailed);

        ui = Hud();
        // All three state flags are set so the assertion shows the menu button clearing each one
        // before loading the main menu.
        GamePlayValues.isGamePaused = GamePlayValues.islevelCompleted = GamePlayValues.isLevelFailed = true;
        ui.OnMenuClick();
        Assert.False(GamePlayValues.isGamePaused || GamePlayValues.islevelCompleted || GamePlayValues.isLevelFailed);
        Assert.Equal("LoadLevel UIMainMenu", LastCall());
    }

    [Fact]
    public void ControlSchemeAndMusicButtons()
    {
        UINController ui = Hud();
        ui.gamePaused.SetActive(true);
        ui.OnButtonControlClick();
        AssertButtons(true, false, false);
        ui.OnAccelerometerControlClick();
        AssertButtons(false, false, true);
        ui.OnSteeringControlClick();
        AssertButtons(false, true, false);
        // Turning music off shows the second sprite on the button's Image, and turning it back on
        // shows the first.
        Image music = GameObject.Find("On").AddComponent<Image>();
        ui.OnMusicOnClick();
        Assert.False(GamePlayValues.isMusicOn);
        Assert.Same(ui.musicImages[1], music.overrideSprite);
        ui.OnMusicOnClick();
        Assert.True(GamePlayValues.isMusicOn);
        Assert.Same(ui.musicImages[0], music.overrideSprite);
    }

    [Fact]
    public void CarDrivesTurnsAndHoldsOnBrake()
    {
        UINController ui = Hud();
        CarUserControl car = Make<CarUserControl>("PoliceCar");
        car.ui = ui;
        ui.cu = car;
        ui.BLL = Obj("BLL", null, false);
        ui.BLR = Obj("BLR", null, false);
        // Holding race for one second moves the car 10 units along z, so forward speed works out
        // to 10 per second.
        ui.OnRaceClickDown();
        Run(1f);
        Assert.Equal(10f, car.transform.position.z, 2);
        ui.OnRaceClickUp();
        // Turning with race released rotates the car toward +x but leaves z at 10, so steering
        // alone does not move it.
        ui.OnRightClickDown();
        Run(1f);
        ui.OnRightClickUp();
        Assert.True(car.transform.TransformDirection(Vector3.forward).x > 0.5f);
        Assert.Equal(10f, car.transform.position.z, 2);

        // The brake lights follow OnBrakesDown and OnBrakesUp. While the brakes are held the car
        // stays put despite the held brake button. Once they are released, that button moves the
        // car back below z = 9.
        ui.OnBrakesDown();
        Assert.True(ui.BLL.activeSelf && ui.BLR.activeSelf);
        ui.OnBreakClickDown();
        Run(1f);
        Assert.Equal(10f, car.transform.position.z, 2);
        ui.OnBrakesUp();
        Assert.False(car.b || ui.BLL.activeSelf || ui.BLR.activeSelf);
        Run(1f);
        ui.OnBreakClickUp();
        Assert.True(car.transform.position.z < 9f);

        // In accelerometer mode the tilt sets the direction. With acceleration x at -1, the car
        // ends up facing -x even though the right button is held.
        GamePlayValues.isAccelerometerConrtol = true;
        Input.acceleration = new Vector3(-1f, 0f, 0f);
        ui.OnRightClickDown();
        Run(1.5f);
        Assert.True(car.transform.TransformDirection(Vector3.forward).x < -0.1f);
    }

    [Fact]
    public void UIControllerHandlersSetAndClearTheirFlags()
    {
        // Each down handler sets its direction flag and the matching up handler clears it.
        UIController ui = Make<UIController>("Controls");
        ui.OnRaceClickDown(); ui.OnBreakClickDown(); ui.OnRightClickDown(); ui.OnLeftClickDown();
        Assert.True(ui.isMoveForward && ui.isMoveBackward && ui.isMoveRight && ui.isMoveLeft);
        ui.OnRaceClickUp(); ui.OnBreakClickUp(); ui.OnRightClickUp(); ui.OnLeftClickUp();
        Assert.False(ui.isMoveForward || ui.isMoveBackward || ui.isMoveRight || ui.isMoveLeft);
    }

    [Fact]
    public void SirenHeadlightsAndBlinkingLights()
    {
        UINController ui = Hud();
        ui.Audio1 = Make<AudioSource>("Siren");
        ui.Audio1.enabled = false;
        ui.SirenLightRed = Obj("Red", null, false);
        ui.SirenLightBlue = Obj("Blue", null, false);
        ui.HLL = Obj("HLL", null, false);
        ui.HLR = Obj("HLR", null, false);
        // The siren and headlight buttons each toggle, so a second click undoes the first.
        ui.OnSirenClick();
        Assert.True(ui.Audio1.enabled && ui.SirenLightRed.activeSelf && ui.SirenLightBlue.activeSelf);
        ui.OnSirenClick();
        Assert.False(ui.Audio1.enabled || ui.SirenLightRed.activeSelf || ui.SirenLightBlue.activeSelf);
        ui.OnHeadLightClick();
        Assert.True(ui.HLL.activeSelf && ui.HLR.activeSelf);
        ui.OnHeadLightClick();
        Assert.False(ui.HLL.activeSelf || ui.HLR.activeSelf);

        // LightsController picks up the lights made with "Light". Each 0.1 s step flips both
        // lights, and the next step flips them back.
        Light left = Make<Light>("L", "Light"), right = Make<Light>("R", "Light");
        Make<LightsController>("Lights");
        Run(0.1f);
        bool before = left.enabled;
        Run(0.1f);
        Assert.True(left.enabled != before && right.enabled != before);
        Run(0.1f);
        Assert.True(left.enabled == before && right.enabled == before);
    }
}

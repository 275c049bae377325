/*
 * Checks the splash and main menu scripts by reading what they write to the console and the calls
 * recorded in Application, with LastCall giving the most recent. The splash test swaps Console.Out
 * for a StringWriter and restores it in finally, so later tests write to the real console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
    [Fact]
    public void SplashLoadsAdsThenOpensMainMenuAfterThreeSeconds()
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            Make<UISplashScreen>("Splash");
            Assert.Contains("load the ad networks", log.ToString());
            // Nothing is loaded at 2.9 s; the next 0.1 s crosses three seconds and loads
            // UIMainMenu.
            Run(2.9f);
            Assert.Empty(Application.calls);
            Run(0.1f);
            Assert.Equal("LoadLevel UIMainMenu", LastCall());
        }
        finally { Console.SetOut(console); }
    }

    [Fact]
    public void MainMenuButtonsAndEscape()
    {
        UIMainMenu menu = Make<UIMainMenu>("Menu");
        menu.gamePanel = Obj("GamePanel");
        menu.exitPanel = Obj("ExitPanel", null, false);
        Run(0.1f);
        // Holding Escape for a frame swaps the game panel for the exit panel; the key is cleared
        // so later frames do not reopen it.
        Input.heldKeys.Add(KeyCode.Escape);
        Run(0.1f);
        Assert.True(menu.exitPanel.activeSelf);
        Assert.False(menu.gamePanel.activeSelf);
        Input.heldKeys.Clear();
        menu.OnNoClick();
        Assert.False(menu.exitPanel.activeSelf);
        Assert.True(menu.gamePanel.activeSelf);
        menu.OnExitClick();
        Assert.True(menu.exitPanel.activeSelf);
        Assert.False(menu.gamePanel.activeSelf);
        menu.OnYesClick();
        Assert.Equal("Quit", LastCall());
        menu.OnMoreGamesClick();
        Assert.StartsWith("OpenURL market://search?q=pub:", LastCall());
        menu.OnRemoveAdsClick();
        Assert.Equal("LoadLevel UIMainMenu", LastCall());
        menu.OnPlayClick();
        Assert.Equal("LoadLevel UILevelSelection", LastCall());
    }
}

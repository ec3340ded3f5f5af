/*
 * Each Play call pages to a demonstration, sets a fixed reading, starts it and waits 90 s. It then
 * checks the shared end state: button text restored, blocker gone, master connected and parameter
 * canvas closed. Each test then checks what that page's demonstration left in the table and the
 * UI.
 */
using UnityEngine;
using Xunit;

// What each demonstration changes in the simulator. The reading stays where the test puts it,
// since the blue target's moves are drawn, not measured.
public class PlayActionTests : SceneTest
{
    /// <summary>
    /// The tutorial starts on page 1, so Next(Page - 1) lands on Page; for example, Play(36, ...)
    /// advances 35 times.
    /// </summary>
    private static void Play(int Page, int Reading)
    {
        Next(Page - 1);
        Light(Reading);
        Run("call PlayActionScript PlayAction", "wait 90");
        Assert.Equal("PLAY ACTION", TextOf("PlayActionButtonText"));
        Assert.False(Shown("UserBlockingObject"));
        Assert.True(Sensor.IsConnectedToMaster);
        Assert.False(Shown("CanvasParameters"));
    }

    [Fact]
    public void TheHandMovesAndPresses()
    {
        Next(6);
        Run("call PlayActionScript PlayAction");
        Transform Hand = Engine.Find("PlayActionScript").transform;
        bool Pressed = false;
        float Lowest = Hand.position.y;
        // 200 steps of 0.02 s watch the first 4 s of the demonstration. Pressed keeps any frame in
        // which HandImg4 was shown, and Lowest keeps the smallest y reached, so both catch moments
        // that the final frame would miss.
        for (int i = 0; i < 200; i++)
        {
            Run("wait 0.02");
            Pressed |= Shown("HandImg4");
            Lowest = System.Math.Min(Lowest, Hand.position.y);
        }
        Assert.True(Pressed);
        Assert.True(Lowest < 0);
        Assert.True(Shown("HandImg1") || Shown("HandImg2") || Shown("HandImg3") || Shown("HandImg4"));
    }

    [Fact]
    public void Page8TurnsSO1OutOfTheProcessData()
    {
        Play(8, 300);
        // The demonstration clears row 70 column 2, so bit 0 of the process data reads 0 and the
        // ParamterSO1 dropdown shows 0.
        Assert.Equal(0, Param(70, 2));
        Assert.Equal("0", TextOf("ProcessDataBit0"));
        Assert.Contains("Dropdown.value=0", Run("show ParamterSO1"));
    }

    [Fact]
    public void Page36TurnsTheTrimmerLeft()
    {
        Play(36, 300);
        // Row 68 column 0 at 1 means the trimmers are on; 1.4 s at 50 a second is 70, so 565 - 70
        // = 495.
        Assert.Equal(1, Param(68, 0));
        // The left button is held from its press to after the hand is up, 1.4 s at 50 a second.
        Assert.Equal(495, Param(69, 0));
        Assert.Equal(Param(69, 0), Engine.Find("SensorScriptHolder").GetComponent<SensorSSC1>().SetPoint1);
        Assert.True(Shown("TrimmerButtonLeft"));
        Assert.True(Shown("SetpointLineSSC1SP1"));
        Assert.False(Shown("CanvasSettings"));
    }

    [Fact]
    public void Page38TeachesOverTheWire()
    {
        Play(38, 700);
        Assert.Equal(6, Param(65, 1));
        Assert.Equal(2, Param(68, 0));
        Assert.Equal(700, Param(60, 1));
    }

    [Fact]
    public void Pages41And42TeachSetPoint1()
    {
        Play(41, 640);
        Assert.Equal(0, Param(68, 0));
        Assert.Equal(640, Param(60, 1));
        // Reloading between the two plays starts page 42's demonstration from the loaded defaults,
        // and its Next calls count from page 1 again.
        Scene.Load();
        Play(42, 480);
        Assert.Equal(480, Param(60, 1));
        // Page 42 writes the new reading only to set point 1; set point 2 is 750 afterwards.
        Assert.Equal(750, Param(60, 2));
    }

    [Fact]
    public void Pages43And44TeachBothSetPoints()
    {
        Play(43, 640);
        // These pages teach the same reading into both set points, and the mode in row 61 column 2
        // becomes 2 and then 3.
        Assert.Equal(2, Param(61, 2));
        Assert.Equal(640, Param(60, 1));
        Assert.Equal(640, Param(60, 2));
        Assert.True(Shown("SetpointLineSSC1SP2"));
        Scene.Load();
        Play(44, 480);
        Assert.Equal(3, Param(61, 2));
        Assert.Equal(480, Param(60, 1));
        Assert.Equal(480, Param(60, 2));
    }
}

/*
 * Each test sets channel or stage cells of the parameter table, moves the reading with Light and
 * checks the SSC, SO, MUX and PIN flags. The readings go across a threshold and back, so
 * hysteresis and holding show as the same reading giving different results. The timer tests add
 * waits measured against the delay cell.
 */
using UnityEngine;
using Xunit;

// The switching channels SSC1 and SSC2, the output channels and the output stages.
public class SwitchingTests : SceneTest
{
    [Fact]
    public void SSC1PointModeHoldsWithinTheAutoHysteresisOfTheTrimmer()
    {
        // Trimmers on: set point 1 is the trimmer value 565, hysteresis 3% + 40 = 57.
        Light(0);
        Assert.True(Sensor.SSC1);
        // 3 % of 565 is 16.95, and adding 40 rounds to 57, so detection clears above 622 and
        // returns below 565. A reading of 600 lies inside that band and keeps the previous state:
        // on coming from 0, off coming from 630.
        Light(600);
        Assert.True(Sensor.SSC1);
        Light(630);
        Assert.False(Sensor.SSC1);
        Light(600);
        Assert.False(Sensor.SSC1);
        Light(560);
        Assert.True(Sensor.SSC1);
    }

    [Fact]
    public void SSC1ManualHysteresisUsesRow61()
    {
        // Clearing row 68 column 0 turns the trimmers off, so set point 1 is 1000 and hysteresis
        // comes from row 61. The switch-off point then lies between 1040 and 1060.
        Run("param 68 0 0", "param 80 0 0");
        Light(0);
        Light(1040);
        Assert.True(Sensor.SSC1);
        Light(1060);
        Assert.False(Sensor.SSC1);
    }

    [Fact]
    public void SSC1PointIndependentModeDetectsBetweenSetPoint2PlusHysteresisAndSetPoint1()
    {
        // Mode 2 switches the trimmers off; auto hysteresis of 750 is RoundToInt(62.5) = 62.
        Run("param 61 2 2");
        Light(900);
        Assert.Equal(0, Param(68, 0));
        Assert.Equal(62, Param(81, 2));
        Assert.True(Sensor.SSC1);
        Light(700);
        Assert.False(Sensor.SSC1);
        // Set point 2 is 750 and the auto hysteresis is 62, so the reading must exceed 812; 813
        // detects and 812 does not. Mathf.RoundToInt rounds the halfway value 62.5 to the even 62.
        Light(812);
        Assert.False(Sensor.SSC1);
        Light(813);
        Assert.True(Sensor.SSC1);
        Light(1100);
        Assert.False(Sensor.SSC1);
    }

    [Fact]
    public void SSC1WindowModeSetsBelowSetPoint2AndClearsAboveSetPoint1()
    {
        // In window mode 700 sets detection below set point 2, and 1100 clears it above set point
        // 1. The 900 between them repeats whichever state came before.
        Run("param 61 2 3");
        Light(700);
        Assert.True(Sensor.SSC1);
        Light(900);
        Assert.True(Sensor.SSC1);
        Light(1100);
        Assert.False(Sensor.SSC1);
        Light(900);
        Assert.False(Sensor.SSC1);
    }

    [Fact]
    public void SSC2WindowModeSetsBelowSetPoint2HoldsBetweenAndClearsAboveSetPoint1()
    {
        Run("param 63 2 3");
        Light(50);
        Assert.True(Sensor.SSC2);
        Light(500);
        Assert.True(Sensor.SSC2);
        Light(1200);
        Assert.False(Sensor.SSC2);
        Light(500);
        Assert.False(Sensor.SSC2);
    }

    [Fact]
    public void LightLogicInvertsAndModeOffNeverDetects()
    {
        // Row 61 column 1 at 1 inverts SSC1, so the reading 0 clears it and 1500 sets it. Row 63
        // column 2 at 0 keeps SSC2 off at every reading.
        Run("param 61 1 1", "param 63 2 0");
        Light(0);
        Assert.False(Sensor.SSC1);
        Assert.False(Sensor.SSC2);
        Light(1500);
        Assert.True(Sensor.SSC1);
    }

    [Fact]
    public void OutputChannelLogicCombinesMux1AndMux2()
    {
        // Channel 2: MUX2 is SSC2, not inverted; MUX1 is SSC1. At 800 only SSC2 detects.
        Run("param 65 2 2", "param 65 8 0", "param 65 7 1");
        // The logic cell in row 65 column 7 is read from the pairs of readings. With 1, SO2 is on
        // at 0, where both channels detect, and off at 800, where only one does: AND. With 3, it
        // is on only when one detects: exclusive OR. With 2, it is off only at 1500, where neither
        // detects: OR.
        Light(800);
        Assert.False(Sensor.SO2);
        Light(0);
        Assert.True(Sensor.SO2);
        Run("param 65 7 3");
        Light(0);
        Assert.False(Sensor.SO2);
        Light(800);
        Assert.True(Sensor.SO2);
        Run("param 65 7 2");
        Light(1500);
        Assert.False(Sensor.SO2);
        Light(800);
        Assert.True(Sensor.SO2);
    }

    [Fact]
    public void InputSelectPicksTheTemperatureAlarm()
    {
        // Input 3 on row 64 column 2 feeds the alarm from 130 degrees into MUX1, so SO1 is on even
        // at the dark reading of 1500. Input 0 leaves SO1 off even though the reading 0 makes SSC1
        // detect.
        Run("param 64 2 3", "call Thermometer UpdateThermometer 0.9");
        Light(1500);
        Assert.True(Sensor.MUX1);
        Assert.True(Sensor.SO1);
        Run("param 64 2 0");
        Light(0);
        Assert.False(Sensor.SO1);
    }

    [Fact]
    public void OnDelaySwitchesOnAfterTheDelayAndOffAtOnce()
    {
        // 250 in units of 10 ms is 0.25 s.
        Run("param 64 3 1", "param 64 5 250");
        // The dark reading first clears the input, so the reading of 0 gives a rising edge. After
        // 0.06 s SO1 is still off and flashing; after 0.36 s, past the 0.25 s delay, it is on, and
        // it clears as soon as the input drops.
        Light(1500);
        Light(0);
        Assert.False(Sensor.SO1);
        Assert.True(Engine.Find("SensorScriptHolder").GetComponent<SensorChannel1>().LEDFlashing);
        Run("wait 0.3");
        Assert.True(Sensor.SO1);
        Light(1500);
        Assert.False(Sensor.SO1);
    }

    [Fact]
    public void OffDelaySwitchesOffAfterTheDelay()
    {
        // Column 4 at 1 makes column 5 count in seconds, so the delay is 1 s. SO1 is still on 0.86
        // s after the input dropped and off at 1.16 s.
        Run("param 64 3 2", "param 64 4 1", "param 64 5 1");
        Light(0);
        Light(1500);
        Run("wait 0.8");
        Assert.True(Sensor.SO1);
        Run("wait 0.3");
        Assert.False(Sensor.SO1);
    }

    [Fact]
    public void OnOffDelayIgnoresAPulseShorterThanTheDelay()
    {
        // Mode 3 delays both edges. The rising input lasts only 0.06 s, shorter than 0.25 s, so
        // SO1 stays off through the next 0.5 s. A reading of 0 held for 0.36 s then gets through.
        Run("param 64 3 3", "param 64 5 250");
        Light(1500);
        Light(0);
        Light(1500);
        Run("wait 0.5");
        Assert.False(Sensor.SO1);
        Light(0);
        Run("wait 0.3");
        Assert.True(Sensor.SO1);
    }

    [Fact]
    public void SingleShotGivesOnePulseWhileTheInputHolds()
    {
        // Off-delay one-shot on channel 2 while the input is already low: no falling edge, no pulse.
        Light(1500);
        Run("param 65 8 0", "param 65 5 250", "param 65 3 5", "wait 0.04");
        Assert.False(Sensor.SO2);
        // Mode 4 on channel 1 gives one pulse on the rising edge. The pulse is still on after 0.06
        // s and gone after 0.36 s, although the input stays high.
        Run("param 64 3 4", "param 64 5 250");
        Light(1500);
        Light(0);
        Assert.True(Sensor.SO1);
        Run("wait 0.3");
        Assert.False(Sensor.SO1);
        // Mode 5 keeps mode 4's running timer until the held input rearms it.
        Run("param 64 3 5", "wait 0.04");
        Light(1500);
        Assert.True(Sensor.SO1);
    }

    [Fact]
    public void InverterAndStageModeOffDriveThePins()
    {
        // Row 64 column 8 at 1 inverts SO1, so the reading 0 leaves it and PIN4 off. Stage mode 0
        // on both pins then keeps the pins off while SO1 and SO2 are on.
        Run("param 64 8 1");
        Light(0);
        Assert.False(Sensor.SO1);
        Assert.False(Sensor.PIN4);
        Run("param 64 8 0", "param 64 1 0", "param 65 1 0");
        Light(1500);
        Assert.True(Sensor.SO2);
        Assert.False(Sensor.PIN2);
        Light(0);
        Assert.True(Sensor.SO1);
        Assert.False(Sensor.PIN4);
    }
}

/*
 * Checks that the wiring diagram follows the parameter table. Each test sets cells with "param",
 * waits a couple of frames and then checks two things: the pin drawing modes in the
 * SchematicsController console dump, and which named diagram objects are active.
 */
using Xunit;

// The wiring diagram: each pin's drawing after its stage and PNP/NPN parameters, the relays and
// lamps after the pins, and the input buttons.
public class DiagramTests : SceneTest
{
    /// <summary>
    /// Returns the whole "show" dump as one string. Callers search it for entries such as
    /// "SensorModeForPin2=0", and they call it again after every change because each result is a
    /// fresh snapshot.
    /// </summary>
    private static string Modes()
    {
        return Run("show SchematicsController");
    }

    [Fact]
    public void StageModesPickTheDrawing()
    {
        // The 0.04 s wait gives the controller frames to pick up the new row 64 and row 65 values
        // before the modes and objects are read.
        Run("param 65 1 0", "param 64 1 2", "wait 0.04");
        Assert.Contains("SensorModeForPin2=0", Modes());
        Assert.Contains("SensorModeForPin4=3", Modes());
        Assert.False(Shown("Pin2_Relay_High_Wires"));
        Assert.True(Shown("Pin4_Output_Vcc") || Shown("Pin4_Output_GND"));

        Run("param 65 1 3", "param 59 3 1", "param 64 1 3", "param 59 1 1", "wait 0.04");
        Assert.Contains("SensorModeForPin2=2", Modes());
        Assert.Contains("SensorModeForPin4=2", Modes());
        Assert.True(Shown("Pin2_Relay_Low_Wires"));

        // Connecting the master moves pin 4's drawing to mode 4 here; pin 2 is not checked after
        // the connect.
        Run("call MainScriptHolder ConnectToIOLinkMaster", "param 64 1 1", "param 59 1 0", "wait 0.04");
        Assert.Contains("SensorModeForPin4=4", Modes());
    }

    [Fact]
    public void RelaysAndLampsFollowThePins()
    {
        Light(0);
        Assert.True(Shown("Pin4_Relay_High_Closed"));
        Assert.True(Shown("Pin4_Bulb_Low_On"));
        Light(1500);
        Assert.True(Shown("Pin4_Relay_High_Open"));
        Assert.False(Shown("Pin4_Bulb_Low_On"));

        // NPN on pin 2: the lamp sits above the low-side switch; SO2 is inverted, so on at 1500.
        Run("param 59 3 1");
        Light(1500);
        Assert.True(Shown("Pin2_Bulb_High_On"));
        Assert.True(Shown("Pin2_Relay_Low_Closed"));
    }

    [Fact]
    public void InputButtonsFeedTheExternalInputInModes4And5()
    {
        Run("param 64 2 4");
        Light(1500);
        Run("call SchematicsController ButtonHighPressed true", "wait 0.04");
        // Pin 2 is still in its loaded stage mode, not 4 or 5, so the button press does not reach
        // the external input.
        Assert.False(Sensor.EXT_INPUT);

        Run("param 65 1 4", "wait 0.04", "call SchematicsController ButtonHighPressed true", "wait 0.04");
        Assert.Contains("SensorModeForPin2=4", Modes());
        Assert.True(Shown("Pin2_Button_High_Closed"));
        Assert.True(Sensor.EXT_INPUT);
        // Row 64 column 2 was set to 4 at the start, so SO1 follows EXT_INPUT and drops again when
        // the button is released.
        Assert.True(Sensor.SO1);
        Run("call SchematicsController ButtonHighPressed false", "wait 0.04");
        Assert.False(Sensor.SO1);

        // Mode 5 takes the low button instead of the high one; the high button was already
        // released, so SO1 turning on comes from the low press.
        Run("param 65 1 5", "wait 0.04", "call SchematicsController ButtonLowPressed true", "wait 0.04");
        Assert.True(Shown("Pin2_Button_Low_Closed"));
        Assert.True(Sensor.SO1);
    }
}

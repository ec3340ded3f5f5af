/*
 * Runs one scenario per job and asserts on the sensor script, the parameter table and named scene
 * objects. Several tests depend on the freshly loaded defaults, such as set point 1 at 1000, the
 * trimmer at 565 and the tutorial on page 1.
 */
using UnityEngine;
using Xunit;

// One short test for each job in JOBS.md, started as the user starts it.
public class JobTests : SceneTest
{
    [Fact]
    public void SensingAndSwitching()
    {
        Light(2000);
        // A reading of 2000 shows as 1500, so the analog value is capped at 1500.
        Assert.Equal(1500, Sensor.ANALOG_VALUE);
        Assert.False(Sensor.SSC1);
        Assert.False(Sensor.SO1);
        Assert.False(Sensor.PIN4);
        // At this dark reading SO1 and PIN4 are off, while the inverted SO2 drives PIN2 on; at 100
        // all of them flip.
        Assert.True(Sensor.SO2);
        Assert.True(Sensor.PIN2);

        Light(100);
        Assert.True(Sensor.SSC1);
        Assert.True(Sensor.SO1);
        Assert.True(Sensor.PIN4);
        Assert.False(Sensor.PIN2);
    }

    [Fact]
    public void TemperatureAlarm()
    {
        // An input of 0.9 maps to 130 degrees, above the 70-degree limit, so the alarm is on.
        Run("call Thermometer UpdateThermometer 0.9", "wait 0.04");
        Assert.Equal(130, Sensor.TEMPERATURE_MEASURE);
        Assert.True(Sensor.TA);
    }

    [Fact]
    public void IOLinkMasterAndProcessData()
    {
        Light(565);
        // Until a master is connected the IO-Link word stays 0, whatever the reading.
        Assert.Equal(0, Sensor.PIN4_IOlink);
        Run("call MainScriptHolder ConnectToIOLinkMaster", "call ProcessDataScript HexFieldClicked 4", "wait 0.06");
        Assert.True(Sensor.IsConnectedToMaster);
        // The reading sits in the upper 16 bits and SO1 in bit 0: 565 × 65536 + 1 = 37027841.
        // Bytes 1 and 2 show 565 as 0x0235, and the selected byte 4 is 0x01, so bit 0 reads 1.
        Assert.Equal((565 << 16) + 1, Sensor.PIN4_IOlink);
        Assert.Equal("02", TextOf("ProcessDataByte1"));
        Assert.Equal("35", TextOf("ProcessDataByte2"));
        Assert.Equal("00", TextOf("ProcessDataByte3"));
        Assert.Equal("01", TextOf("ProcessDataByte4"));
        Assert.Equal("1", TextOf("ProcessDataBit0"));
        Assert.Equal("0", TextOf("ProcessDataBit1"));
    }

    [Fact]
    public void LEDIndication()
    {
        Light(100);
        Assert.True(Sensor.GreenLED);
        Assert.True(Sensor.YellowLED);
        // Setting row 78 column 0 to 0 switches both LEDs off, even though the reading of 100
        // still detects.
        Run("param 78 0 0", "wait 0.06");
        Assert.False(Sensor.GreenLED);
        Assert.False(Sensor.YellowLED);
    }

    [Fact]
    public void ParameterPanelsAndEditing()
    {
        // ShowPanel 0 makes Panel0 visible and leaves Panel12 hidden; the SSC1 field shows set
        // point 1 at its default of 1000.
        Run("call CanvasParameters ShowInfoBox", "call PanelParms ShowPanel 0", "wait 0.04");
        Assert.True(Shown("CanvasParameters"));
        Assert.True(Shown("Panel0"));
        Assert.False(Shown("Panel12"));
        Assert.Contains("InputField.text=1000", Run("show ParameterSSC1SP1"));

        // Editing the text field writes row 60 column 1, and the mode dropdown writes its value to
        // row 61 column 2.
        Run("set ParameterSSC1SP1 text 900", "set ParameterSSC1Mode value 3");
        Assert.Equal(900, Param(60, 1));
        Assert.Equal(3, Param(61, 2));
        // Text that is not a number leaves the stored 900 as it was, and Run confirms that the
        // console reported no error.
        Run("set ParameterSSC1SP1 text abc");
        Assert.Equal(900, Param(60, 1));

        Run("call CanvasParameters HideInfoBox");
        Assert.False(Shown("CanvasParameters"));
    }

    [Fact]
    public void FactoryResetRestoresTheTableAndFields()
    {
        Run("call CanvasParameters ShowInfoBox", "set ParameterSSC1SP1 text 900", "param 72 1 10", "param 61 2 0");
        // The reset restores both the table and the widgets: the text field again shows 1000 and
        // the mode dropdown shows 1.
        Run("call FactoryReset ResetParametersToFactoryDefault");
        Assert.Equal(1000, Param(60, 1));
        Assert.Equal(70, Param(72, 1));
        Assert.Contains("InputField.text=1000", Run("show ParameterSSC1SP1"));
        Assert.Contains("Dropdown.value=1", Run("show ParameterSSC1Mode"));
    }

    [Fact]
    public void Trimmer()
    {
        Run("call TrimmerButton ToggleButtonsVisibility");
        Assert.True(Shown("TrimmerButtonLeft"));
        Assert.True(Shown("TrimmerButtonRight"));
        // One second of rotation with the direction false moves the trimmer from 565 down to 515,
        // 50 units at 50 a second, and set point 1 of SSC1 follows it.
        Run("set TrimmerButton RotatingDirection false", "set TrimmerButton IsRotating true", "wait 1", "set TrimmerButton IsRotating false", "wait 0.02");
        Assert.Equal(515, Param(69, 0));
        Assert.Equal(515, Engine.Find("SensorScriptHolder").GetComponent<SensorSSC1>().SetPoint1);
        Run("call TrimmerButton ToggleButtonsVisibility");
        Assert.False(Shown("TrimmerButtonLeft"));
    }

    [Fact]
    public void WireTeachIn()
    {
        Light(700);
        // A 4 s hold reaches READY_TO_TRIG. Releasing there teaches the current reading of 700
        // into set point 1 and starts the success blink.
        Run("param 65 1 6", "wait 0.04", "call SchematicsController ButtonHighPressed true", "wait 4");
        Assert.Equal("READY_TO_TRIG", Engine.Find("SensorScriptHolder").GetComponent<SensorTeach>().Wire_Teach_State);
        Run("call SchematicsController ButtonHighPressed false", "wait 0.1");
        Assert.Equal("BLINK_SUCCES", Engine.Find("SensorScriptHolder").GetComponent<SensorTeach>().Wire_Teach_State);
        Assert.Equal(700, Param(60, 1));
    }

    [Fact]
    public void WiringDiagram()
    {
        // Stage mode 2 on pin 2 gives drawing mode 3 with the GND output. Connecting the master
        // switches pin 4's drawing to IO-Link and hides its relay wires.
        Run("param 65 1 2", "wait 0.04");
        Assert.Contains("SensorModeForPin2=3", Run("show SchematicsController"));
        Assert.True(Shown("Pin2_Output_GND"));
        Run("call MainScriptHolder ConnectToIOLinkMaster", "wait 0.04");
        Assert.True(Shown("Pin4_Output_IOLink"));
        Assert.False(Shown("Pin4_Relay_High_Wires"));
    }

    [Fact]
    public void SetpointLines()
    {
        // Ticking SSC1SP1 shows its line, its colour box and the background graphic; unticking
        // hides the line and the background.
        Run("call CanvasSettings ShowInfoBox", "set SSC1SP1 isOn true");
        Assert.True(Shown("CanvasSettings"));
        Assert.True(Shown("SetpointLineSSC1SP1"));
        Assert.True(Shown("SetpointColorBoxSSC1SP1"));
        Assert.True(Shown("BackgroundGraphic"));
        Run("set SSC1SP1 isOn false");
        Assert.False(Shown("SetpointLineSSC1SP1"));
        Assert.False(Shown("BackgroundGraphic"));
    }

    [Fact]
    public void Tutorial()
    {
        // The tutorial has 45 pages and shows the play button only on page 7. ChangeLanguage 1
        // swaps which language child is active for the page at index 5, which is page 6.
        Assert.Equal("Page 1 of 45", TextOf("PageOfPage"));
        Assert.False(Shown("PlayActionButton"));
        Next(6);
        Assert.Equal("Page 7 of 45", TextOf("PageOfPage"));
        Assert.True(Shown("PlayActionButton"));
        Run("call Tutorial PrevPage");
        Assert.Equal("Page 6 of 45", TextOf("PageOfPage"));
        Assert.False(Shown("PlayActionButton"));
        Run("call Tutorial ChangeLanguage 1");
        Transform Tutorial = Engine.Find("Tutorial").transform;
        Assert.False(Tutorial.GetChild(0).GetChild(5).gameObject.activeSelf);
        Assert.True(Tutorial.GetChild(1).GetChild(5).gameObject.activeSelf);
    }

    [Fact]
    public void PlayAction()
    {
        // Next(6) reaches page 7, where the demonstration exists. After 1 s the button reads as
        // playing and the blocker and fade are up; 37 s in, both are gone and the fade counter is
        // back to 0.
        Next(6);
        Light(300);
        Run("call PlayActionScript PlayAction", "wait 1");
        Assert.Equal("... PLAYING ...", TextOf("PlayActionButtonText"));
        Assert.True(Shown("UserBlockingObject"));
        Assert.True(Engine.Find("FadeInOut").GetComponent<CanvasGroup>().alpha > 0.9f);
        Run("wait 6");
        Assert.True(Sensor.IsConnectedToMaster);
        // Byte2 selected: 300 is 0x012C, so the bits show 0x2C instead of SO1 in Byte4.
        Assert.Equal("0", TextOf("ProcessDataBit0"));
        Assert.Equal("1", TextOf("ProcessDataBit2"));
        Run("wait 30");
        Assert.Equal("PLAY ACTION", TextOf("PlayActionButtonText"));
        Assert.False(Shown("UserBlockingObject"));
        Assert.Equal(0, Engine.Find("FadeInOut").GetComponent<PlayActionFadeInOut>().Running);
    }
}

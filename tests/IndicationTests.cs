/*
 * Drives the thermometer, the process-data word and the LED logic through console calls and reads
 * the results from the sensor script and UI text fields. The LED tests use Frames to sample one
 * value every 0.02 s. They then count states or changes over the list, so they do not depend on
 * catching one particular frame.
 */
using System.Collections.Generic;
using Xunit;

// The temperature alarm, the process-data word and view, and the LED patterns.
public class IndicationTests : SceneTest
{
    [Fact]
    public void TemperatureLimitsAreExclusive()
    {
        // An input of 0.6 maps to 70 degrees and 0.15 maps to -20. The alarm stays off at those
        // exact values and turns on just past them, at 0.605 and 0.145, so both limits are
        // exclusive.
        Run("call Thermometer UpdateThermometer 0.6", "wait 0.04");
        Assert.Equal(70, Sensor.TEMPERATURE_MEASURE);
        Assert.False(Sensor.TA);
        Run("call Thermometer UpdateThermometer 0.605", "wait 0.04");
        Assert.True(Sensor.TA);
        Run("call Thermometer UpdateThermometer 0.15", "wait 0.04");
        Assert.Equal(-20, Sensor.TEMPERATURE_MEASURE);
        Assert.False(Sensor.TA);
        Run("call Thermometer UpdateThermometer 0.145", "wait 0.04");
        Assert.True(Sensor.TA);
    }

    [Fact]
    public void ProcessDataCarriesTheFlagsChosenInRow70()
    {
        // No analog value; SO1 (bit 0), SSC1 (bit 8) and SSC2 (bit 9); SO2 is inverted off.
        Run("param 70 1 0", "param 70 4 1", "param 70 5 1", "call MainScriptHolder ConnectToIOLinkMaster", "call ProcessDataScript HexFieldClicked 3");
        Light(0);
        // 1 + 256 + 512 = 769: bit 0 comes from SO1, which is on at reading 0, and bits 8 and 9
        // come from SSC1 and SSC2. With no analog value the upper bytes stay zero.
        Assert.Equal(1 + 256 + 512, Sensor.PIN4_IOlink);
        // Byte 3 was selected, so it shows bits 8 and 9 as 0x03; its bit fields then read 1 for
        // bit 1 and 0 for bit 2.
        Assert.Equal("03", TextOf("ProcessDataByte3"));
        Assert.Equal("1", TextOf("ProcessDataBit1"));
        Assert.Equal("0", TextOf("ProcessDataBit2"));
        // Clearing row 70 column 2 drops SO1 from the word and leaves 768.
        Run("param 70 2 0");
        Light(0);
        Assert.Equal(256 + 512, Sensor.PIN4_IOlink);
    }

    [Fact]
    public void MasterHeartbeatTurnsGreenOffOneTenthOfTheTime()
    {
        // The one-second wait comes before sampling. Then 100 samples cover 2 s, and a tenth of
        // that is 10 off samples, with two samples of tolerance either way.
        Run("call MainScriptHolder ConnectToIOLinkMaster", "wait 1");
        List<bool> Green = Frames(100, () => Sensor.GreenLED);
        int Off = Green.FindAll(On => !On).Count;
        Assert.InRange(Off, 8, 12);
    }

    [Fact]
    public void Indication2WithMasterAlternatesGreenAndYellow()
    {
        Run("param 78 0 2", "call MainScriptHolder ConnectToIOLinkMaster", "wait 0.5");
        List<bool> Green = Frames(50, () =>
        {
            // The assertion runs inside the sampler, so each of the 50 frames is checked for green
            // and yellow being opposite, not just the final one.
            Assert.NotEqual(Sensor.GreenLED, Sensor.YellowLED);
            return Sensor.GreenLED;
        });
        Assert.Contains(true, Green);
        Assert.Contains(false, Green);
    }

    [Fact]
    public void TeachBlinksYellowWhileGreenStaysOn()
    {
        // Pin 2 in mode 6 with the high button held starts the wire teach; yellow is sampled from
        // 0.1 s into the hold.
        Run("param 65 1 6", "wait 0.04", "call SchematicsController ButtonHighPressed true", "wait 0.1");
        List<bool> Yellow = Frames(50, () => Sensor.YellowLED);
        int On = Yellow.FindAll(Lit => Lit).Count;
        Assert.InRange(On, 3, 7);
        Assert.True(Sensor.GreenLED);
    }

    [Fact]
    public void RunningTimerFlashesYellow()
    {
        // A 10 s delay flashes with a half-period of a hundredth of it, 0.1 s or five frames.
        Run("param 64 3 1", "param 64 4 1", "param 64 5 10");
        Light(1500);
        Light(0);
        // 20 samples span 0.4 s. A 0.1 s half-period gives about four changes over that span, and
        // 3 or 4 allows the samples to fall either side of an edge.
        List<bool> Yellow = Frames(20, () => Sensor.YellowLED);
        int Toggles = 0;
        for (int i = 1; i < Yellow.Count; i++)
        {
            Toggles += Yellow[i] != Yellow[i - 1] ? 1 : 0;
        }
        Assert.InRange(Toggles, 3, 4);
        // PIN4 stays off because the delay has not yet run out.
        Assert.False(Sensor.PIN4);
    }

    /// <summary>
    /// Advances the scene 0.02 s before each read, so Count samples cover Count × 0.02 s and begin
    /// one step after the call. Read is called exactly once per step.
    /// </summary>
    private static List<bool> Frames(int Count, System.Func<bool> Read)
    {
        List<bool> Seen = new List<bool>();
        for (int i = 0; i < Count; i++)
        {
            Run("wait 0.02");
            Seen.Add(Read());
        }
        return Seen;
    }
}

/*
 * Checks the wire-teach state machine by holding and releasing the high button for measured times,
 * and the IO-Link teach calls by teaching readings into set points. State reads Wire_Teach_State
 * again on every access, so each assertion sees the current step.
 */
using UnityEngine;
using Xunit;

// Wire teach hold times and the IO-Link teach commands.
public class TeachTests : SceneTest
{
    private static string State
    {
        get { return Engine.Find("SensorScriptHolder").GetComponent<SensorTeach>().Wire_Teach_State; }
    }

    [Fact]
    public void ReleaseOutsideTheReadyWindowTeachesNothing()
    {
        Light(700);
        // A 2 s hold is still in WAIT1, and releasing there goes back to IDLE. An 8 s hold passes
        // the ready window into WAIT2, and 3 s more reaches RANOUT. Neither release teaches, so
        // set point 1 stays 1000.
        Run("param 65 1 6", "wait 0.04", "call SchematicsController ButtonHighPressed true", "wait 2");
        Assert.Equal("WAIT1", State);
        Run("call SchematicsController ButtonHighPressed false", "wait 0.04");
        Assert.Equal("IDLE", State);
        Run("call SchematicsController ButtonHighPressed true", "wait 8");
        Assert.Equal("WAIT2", State);
        Run("wait 3");
        Assert.Equal("RANOUT", State);
        Run("call SchematicsController ButtonHighPressed false", "wait 0.04");
        Assert.Equal("IDLE", State);
        Assert.Equal(1000, Param(60, 1));
    }

    [Fact]
    public void TeachSuccessBlinksForFourSeconds()
    {
        // Releasing after a 4 s hold starts the success blink. It is still blinking 3.9 s later
        // and back in IDLE by 4.1 s, so it lasts about four seconds.
        Run("param 65 1 6", "wait 0.04", "call SchematicsController ButtonHighPressed true", "wait 4", "call SchematicsController ButtonHighPressed false", "wait 3.9");
        Assert.Equal("BLINK_SUCCES", State);
        Run("wait 0.2");
        Assert.Equal("IDLE", State);
    }

    [Fact]
    public void SingleValueTeachFollowsTheTeachInSelect()
    {
        Light(400);
        // With the loaded row 58 value, both teaches write only row 60, and row 62 column 1 keeps
        // 1000.
        Run("call SensorScriptHolder SP1SingleValueTeach", "call SensorScriptHolder SP2SingleValueTeach");
        Assert.Equal(400, Param(60, 1));
        Assert.Equal(400, Param(60, 2));
        Assert.Equal(1000, Param(62, 1));

        // Value 2 sends the SP1 teach to row 62 column 1. Value 255 makes the SP2 teach write both
        // rows 60 and 62. With 7, the SP1 teach leaves row 60 column 1 at 400 even though the
        // reading is now 300.
        Run("param 58 0 2", "wait 0.02", "call SensorScriptHolder SP1SingleValueTeach");
        Assert.Equal(400, Param(62, 1));
        Run("param 58 0 255");
        Light(300);
        Run("call SensorScriptHolder SP2SingleValueTeach");
        Assert.Equal(300, Param(60, 2));
        Assert.Equal(300, Param(62, 2));
        Run("param 58 0 7", "wait 0.02", "call SensorScriptHolder SP1SingleValueTeach");
        Assert.Equal(400, Param(60, 1));
    }

    [Fact]
    public void TwoValueTeachTakesTheMidpointWidenedByTheWindowPercentInMode1()
    {
        // Mode 1 with 10 %: 100 + 100 + 200 * 10 / 100 / 2 = 210.
        Run("param 61 3 10");
        Light(100);
        Run("call SensorScriptHolder SP1TwoValueTeachTP1");
        Light(300);
        Run("call SensorScriptHolder SP1TwoValueTeachTP2");
        Assert.Equal(210, Param(60, 1));

        // In window mode 3 the taught value is the plain midpoint of 100 and 300, 200, without the
        // percentage widening.
        Run("param 61 2 3");
        Light(100);
        Run("call SensorScriptHolder SP2TwoValueTeachTP1");
        Light(300);
        Run("call SensorScriptHolder SP2TwoValueTeachTP2");
        Assert.Equal(200, Param(60, 2));
    }
}

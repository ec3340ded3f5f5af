/*
 * Turns the sensor's current analog reading into stored setpoints in the SensorParameterList on
 * SensorScriptHolder. Each frame, UpdateParameters refreshes the teach selector and the analog
 * value, and then TeachRun advances a wire-teach state machine based on how long the teach input
 * has been held. TeachInButtonPressed starts that timing on press. On release it either stores the
 * value or drops back to IDLE. The single-value and two-value teach methods write to Parameters
 * row 60, row 62 or both, as chosen by TeachinSelect. Two-value teach needs its TP1 method called
 * before TP2, because TP2 combines the stored first point with the current reading.
 */
using UnityEngine;

public class SensorTeach : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    /// <summary>
    /// Latest analog reading, copied from SensorMainScript each frame by UpdateParameters; every
    /// teach method stores this cached copy.
    /// </summary>
    private int ANALOG_VALUE;

    //determines which setpoint is to be taught in
    private int TeachinSelect;

    //used for step by step evaluation
    public string Wire_Teach_State = "IDLE"; 

    //Timer measurement variables
    private float ButtonPressedTimer;
    /// <summary>
    /// Time.time of a successful release; TeachRun ends the BLINK_SUCCES state 4 seconds after it.
    /// </summary>
    private float ButtonPressedEndTimer;
    private float DeltaTime;   
    private bool TimerRunning;

    /// <summary>
    /// First and second taught points of the two-value teach for each setpoint; TP1 persists
    /// between calls so the TP2 method can combine it with the new reading.
    /// </summary>
    private int SP1TP1;
    private int SP1TP2;
    private int SP2TP1;
    private int SP2TP2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshing first means TeachRun and the teach methods work with the values cached from
        // this refresh.
        UpdateParameters();
        TeachRun();
    }

    public void TeachRun()
    {
        if (TimerRunning)
        {
            // Hold time in seconds since the press.
            DeltaTime = Time.time - ButtonPressedTimer;
            // Bands use strict bounds, so at exactly 3, 6, 10 or 12 seconds no branch matches and
            // the previous state is kept for that frame; e.g. 3.0 s stays WAIT1. After 12 s the
            // state is IDLE even while the input is still held.
            if (DeltaTime < 3) { Wire_Teach_State = "WAIT1"; }
            if (DeltaTime > 3 && DeltaTime < 6) { Wire_Teach_State = "READY_TO_TRIG"; }
            if (DeltaTime > 6 && DeltaTime < 10) { Wire_Teach_State = "WAIT2"; }
            if (DeltaTime > 10 && DeltaTime < 12) { Wire_Teach_State = "RANOUT"; }
            if (DeltaTime > 12) { Wire_Teach_State = "IDLE"; }
        }
        
        // Reached only by a release during READY_TO_TRIG; TimerRunning is false by then, so only
        // this 4-second timeout returns the state to IDLE.
        if(Wire_Teach_State == "BLINK_SUCCES")
        {
            DeltaTime = Time.time - ButtonPressedEndTimer;
            if(DeltaTime > 4)
            {
                Wire_Teach_State = "IDLE";
            }
        }
    }

    public void TeachInButtonPressed(bool Status)
    {
        if (Status)
        {
            ButtonPressedTimer = Time.time;
            TimerRunning = true;
        }

        if(!Status)
        {
            TimerRunning = false;
            // A release before 3 s, between 6 and 12 s, or after the IDLE timeout teaches nothing.
            if (Wire_Teach_State == "WAIT1") { Wire_Teach_State = "IDLE"; }

            if (Wire_Teach_State == "READY_TO_TRIG")
            {
                // A release in the 3 to 6 second window stores the reading as Parameters[60, 1],
                // whatever TeachinSelect is.
                SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[60, 1] = ANALOG_VALUE;
                Wire_Teach_State = "BLINK_SUCCES";
                ButtonPressedEndTimer = Time.time;
            }
            
            if (Wire_Teach_State == "WAIT2") { Wire_Teach_State = "IDLE"; }
            if (Wire_Teach_State == "RANOUT") { Wire_Teach_State = "IDLE"; }
        }
    }

    public void SP1SingleValueTeach()
    {
        // TeachinSelect 0 or 1 targets row 60, 2 targets row 62, and 255 writes both rows.
        if (TeachinSelect == 0 || TeachinSelect == 1 || TeachinSelect == 255)
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[60, 1] = ANALOG_VALUE;
        }

        if (TeachinSelect == 2 || TeachinSelect == 255)
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[62, 1] = ANALOG_VALUE;
        }
    }

    public void SP2SingleValueTeach()
    {
        if (TeachinSelect == 0 || TeachinSelect == 1 || TeachinSelect == 255)
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[60, 2] = ANALOG_VALUE;
        }

        if (TeachinSelect == 2 || TeachinSelect == 255)
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[62, 2] = ANALOG_VALUE;
        }
    }

    public void SP1TwoValueTeachTP1()
    {
        // Stores the first point only; SP1TwoValueTeachTP2 computes and writes the setpoint.
        SP1TP1 = ANALOG_VALUE;
    }

    public void SP1TwoValueTeachTP2()
    {
        int SP1Calc = 0;
        int WindowSize = 0;
        int WindowSizePercent = 0;

        SP1TP2 = ANALOG_VALUE;

        if (TeachinSelect == 0 || TeachinSelect == 1 || TeachinSelect == 255)
        {
            // Window settings come from row 61 for selectors 0, 1 and 255, and from row 63
            // otherwise; column 2 is compared with 1 below and column 3 is the percentage.
            WindowSize = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[61, 2];
            WindowSizePercent = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[61, 3];
        }
        else
        {
            WindowSize = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[63, 2];
            WindowSizePercent = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[63, 3];
        }

        // WindowSize 1 shifts the midpoint by half of WindowSizePercent of the span; e.g. TP1 100,
        // TP2 300, 20 percent gives 100 + 100 + 20 = 220, otherwise 200. Integer division
        // truncates toward zero, so with TP1 301 and TP2 100 the midpoint is 201.
        if(WindowSize == 1)
        {
            SP1Calc = ((SP1TP2 - SP1TP1) / 2) + SP1TP1 + ((SP1TP2-SP1TP1)*WindowSizePercent/100 / 2);

        } 
        else
        {
            SP1Calc = ((SP1TP2 - SP1TP1) / 2) + SP1TP1;
        }
        
        if (TeachinSelect == 0 || TeachinSelect == 1 || TeachinSelect == 255)
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[60, 1] = SP1Calc;
        }

        if (TeachinSelect == 2 || TeachinSelect == 255)
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[62, 1] = SP1Calc;
        }     
    }

    public void SP2TwoValueTeachTP1()
    {
        SP2TP1 = ANALOG_VALUE;
    }

    /// <summary>
    /// Same calculation as for setpoint 1, but using the SP2 points and writing column 2 of rows 60
    /// and 62.
    /// </summary>
    public void SP2TwoValueTeachTP2()
    {
        int SP2Calc = 0;
        int WindowSize = 0;
        int WindowSizePercent = 0;

        SP2TP2 = ANALOG_VALUE;

        if (TeachinSelect == 0 || TeachinSelect == 1 || TeachinSelect == 255)
        {
            WindowSize = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[61, 2];
            WindowSizePercent = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[61, 3];
        }
        else
        {
            WindowSize = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[63, 2];
            WindowSizePercent = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[63, 3];
        }

        if (WindowSize == 1)
        {
            SP2Calc = ((SP2TP2 - SP2TP1) / 2) + SP2TP1 + ((SP2TP2 - SP2TP1) * WindowSizePercent / 100 / 2);

        }
        else
        {
            SP2Calc = ((SP2TP2 - SP2TP1) / 2) + SP2TP1;
        }

        if (TeachinSelect == 0 || TeachinSelect == 1 || TeachinSelect == 255)
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[60, 2] = SP2Calc;
        }

        if (TeachinSelect == 2 || TeachinSelect == 255)
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[62, 2] = SP2Calc;
        }
    }

    public void UpdateParameters()
    {
        // The stored parameter is cast to int, so a fractional value is truncated.
        TeachinSelect = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[58, 0];
        ANALOG_VALUE = SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE;
    }
}

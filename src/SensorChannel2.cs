/*
 * Computes the second switching output SO2 each frame from values published on the shared
 * SensorMainScript. UpdateParameters refreshes the settings from row 65 of SensorParameterList.
 * Update then selects an input into MUX2, combines it with MUX1, passes the result through a timer
 * stage and an optional inverter, and writes MUX2 and SO2 back. The timer stage keeps its memory
 * in TimerRunning, LastLOGIC, StartTime and TIMER, so the output depends on earlier frames as well
 * as on the current inputs.
 */
using UnityEngine;

public class SensorChannel2 : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    private bool SO2, SSC1, SSC2, TA, EXT_INPUT, MUX1, MUX2, LOGIC, TIMER;
    private int Configuration, TimerMode, TimerScale, Logic, Inverter;
    private float Delay;
    /// <summary>
    /// TimerRunning, LastLOGIC and StartTime persist across frames. They are the only state the
    /// timer modes keep between calls.
    /// </summary>
    private bool TimerRunning, LastLOGIC;
    private float StartTime;


    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        UpdateParameters();

        // Unity does not fix the Update order between components unless a script execution order
        // is set, so these may be this frame's values or last frame's.
        SSC1 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC1;
        SSC2 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC2;
        TA = SensorScriptHolder.GetComponent<SensorMainScript>().TA;
        EXT_INPUT = SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT;
        MUX1 =SensorScriptHolder.GetComponent<SensorMainScript>().MUX1;

        // 0 forces MUX2 false, and 1 to 4 select SSC1, SSC2, TA or EXT_INPUT; any other value
        // keeps last frame's MUX2.
        switch (Configuration)
        {
            case 0:
                MUX2 = false;
                break;
            case 1:
                MUX2 = SSC1;
                break;
            case 2:
                MUX2 = SSC2;
                break;
            case 3:
                MUX2 = TA;
                break;
            case 4:
                MUX2 = EXT_INPUT;
                break;
        }
        SensorScriptHolder.GetComponent<SensorMainScript>().MUX2 = MUX2;

        switch (Logic)
        {
            case 0:     //MUX2
                LOGIC = MUX2; 
                break;
            case 1:     //AND
                if (MUX1 && MUX2)
                {
                    LOGIC = true;
                }
                else
                {
                    LOGIC = false;
                }
                break;
            case 2:     //OR
                if (MUX1 || MUX2)
                {
                    LOGIC = true;
                }
                else
                {
                    LOGIC = false;
                }
                break;
            // This is the same as MUX1 != MUX2: it is true only when exactly one input is true.
            case 3:     //XOR
                if (MUX1 || MUX2)
                {
                    if (MUX1 == MUX2)
                    {
                        LOGIC = false;
                    }
                    else
                    {
                        LOGIC = true;
                    }
                }
                else
                {
                    LOGIC = false;
                }
                break;
            case 4:     //MUX1*MUX2
                break;
        }

        // All timer modes share TimerRunning and StartTime, so changing TimerMode while a timer
        // runs carries that timer into the new mode. The elapsed tests use a strict greater-than,
        // so with Delay 0 the output changes one frame after the start frame.
        switch (TimerMode)
        {
            case 0:     //PASS THROUGH
                TIMER = LOGIC;
                break;
            case 1:     //ON DELAY
                // TimerRunning stays true while LOGIC holds, so StartTime is set once per rising
                // edge. Example: with Delay 0.5 and LOGIC true from 2.0 s, TIMER becomes true on
                // the first frame after 2.5 s.
                if (LOGIC && !TimerRunning)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                }

                if (TimerRunning)
                {
                    if ((Time.time-StartTime) > Delay)
                    {
                        TIMER = true;
                    }
                }

                if (!LOGIC)
                {
                    TimerRunning = false;
                    TIMER = false;
                }
                break;
            case 2:     //OFF DELAY
                // This mirrors ON DELAY: timing starts when LOGIC goes false, and a true LOGIC
                // sets TIMER at once and cancels the timer.
                if (!LOGIC && !TimerRunning)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                }

                if (TimerRunning)
                {
                    if ((Time.time - StartTime) > Delay)
                    {
                        TIMER = false;
                    }
                }

                if (LOGIC)
                {
                    TimerRunning = false;
                    TIMER = true;
                }

                break;
            case 3:     //ON-OFF DELAY
                // A timer starts only when LOGIC differs from TIMER. If the two match again before
                // the delay ends, the timer is dropped and TIMER stays unchanged.
                if (LOGIC && !TIMER && !TimerRunning)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                }

                if (!LOGIC && TIMER && !TimerRunning)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                }

                if (TimerRunning)
                {
                    if(!LOGIC && !TIMER)
                    {
                        TimerRunning = false;
                    }

                    if (LOGIC && TIMER)
                    {
                        TimerRunning = false;
                    }

                    // When the delay ends, TIMER copies LOGIC and the timer stops, ready for the
                    // next mismatch.
                    if (LOGIC && !TIMER && (Time.time - StartTime) > Delay)
                    {
                        TIMER = true;
                        TimerRunning = false;
                    }

                    if (!LOGIC && TIMER && (Time.time - StartTime) > Delay)
                    {
                        TIMER = false;
                        TimerRunning = false;
                    }
                } 
                
                break;
            case 4:     //SINGLE SHOT ON-DELAY
                // TIMER pulses true for Delay, starting on the frame LOGIC turns true.
                // TimerRunning stays true after the pulse, so a held LOGIC gives only one pulse;
                // LOGIC must go false to re-arm.
                if (LOGIC && !TimerRunning)
                {
                    TIMER = true;
                    StartTime = Time.time;
                    TimerRunning = true;
                }

                if (TimerRunning)
                {
                    if ((Time.time - StartTime) > Delay)
                    {
                        TIMER = false;
                    }
                }

                if (!LOGIC)
                {
                    TIMER = false;
                    TimerRunning = false;
                }
                break;
            case 5:     //SINGLE SHOT OFF-DELAY
                // The pulse starts only on the frame LOGIC falls from true to false and then lasts
                // Delay. A true LOGIC ends the pulse early and re-arms the timer.
                if (!LOGIC && LastLOGIC && !TimerRunning)
                {
                    TIMER = true;
                    StartTime = Time.time;
                    TimerRunning = true;
                }

                if (TimerRunning)
                {
                    if ((Time.time - StartTime) > Delay)
                    {
                        TIMER = false;
                    }
                }

                if (LOGIC)
                {
                    TIMER = false;
                    TimerRunning = false;
                }
                break;
        }
        // This is set after the timer stage in every mode, so the next frame's edge test compares
        // against this frame's LOGIC.
        LastLOGIC = LOGIC;

        // The table default for row 65, column 8 is 1, so SO2 starts as !TIMER. Values other than
        // 0 and 1 keep last frame's SO2.
        switch (Inverter)
        {
            case 0:
                SO2 = TIMER;
                break;
            case 1:
                SO2 = !TIMER;
                break;
        }

        SensorScriptHolder.GetComponent<SensorMainScript>().SO2 = SO2;
    }
    public void UpdateParameters()
    {
        Configuration = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 2];
        TimerMode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 3];
        // Delay is reloaded raw every frame before scaling, so the conversion never compounds.
        Delay = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 5];
        TimerScale = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 4];
        Logic = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 7];
        Inverter = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 8];

        // Example: a raw 250 becomes 0.25 s with scale 0, stays 250 s with scale 1 and becomes
        // 15000 s with scale 2; any other scale leaves the raw number.
        switch (TimerScale)
        {
            case 0: //0.1ms
                Delay = Delay/1000;
                break;
            case 1: //0.1s
                //nothing
                break;           
            case 2: //min
                Delay = Delay*60;
                break;
        }
    }
}
